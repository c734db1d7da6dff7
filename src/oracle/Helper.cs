/*
 * Reports available physical memory in whole megabytes, dividing bytes by 1024 twice.
 */
using Microsoft.VisualBasic.Devices;

namespace oracle {
    static class Helper {
        //获取可用物理内存（MB）
        public static long GetMemery() {
            return (long)(new ComputerInfo().AvailablePhysicalMemory / 1024 / 1024);
        }
    }
}
