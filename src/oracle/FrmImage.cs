/*
 * Decodes Base64 text from the box into a picture for the PictureBox and keeps the decoded bytes
 * in imageBytes, which Save writes unchanged to the chosen file; until one conversion has
 * succeeded, Save only shows a message.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace oracle {
    public partial class FrmImage : Form {
        //当前图片的字节
        private byte[] imageBytes;

        public FrmImage() {
            InitializeComponent();
        }

        //Base64转图片
        private void btnConvert_Click(object sender, EventArgs e) {
            try {
                byte[] bytes = Convert.FromBase64String(txtBase64.Text.Trim());
                // GDI+ reads the picture from the stream when needed, so the stream stays open.
                picImage.Image = Image.FromStream(new MemoryStream(bytes));
                // Set last, so text that is valid Base64 but not a picture, which makes FromStream
                // throw, leaves the saved bytes matching the picture still shown.
                imageBytes = bytes;
            }
            catch (Exception) {
                MessageBox.Show("不是有效的Base64图片数据！", "阿明提示");
            }
        }

        //保存图片
        private void btnSave_Click(object sender, EventArgs e) {
            if (imageBytes == null) {
                MessageBox.Show("请先转换图片！", "阿明提示");
                return;
            }
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "图片文件(*.png;*.jpg;*.gif;*.bmp)|*.png;*.jpg;*.gif;*.bmp|所有文件(*.*)|*.*";
            if (dlg.ShowDialog() != DialogResult.OK) return;
            File.WriteAllBytes(dlg.FileName, imageBytes);
            MessageBox.Show("保存成功！", "阿明提示");
        }
    }
}
