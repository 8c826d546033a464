/*
 * A fixed-size bordered panel that shows an image from a file path with a caption beneath it.
 * Clicking the picture or the panel puts the panel's path in GlobalClass.GlobalVar and closes AF
 * when it is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MimeDor
{
    public class MyImagePanel : Panel
    {
        public AlegeFundal AF;
        private string imgUrl = "";
        private string title = "";
        private PictureBox pict = null;
        private Label label1 = null;
        private System.ComponentModel.IContainer components = null;

        public MyImagePanel()
        {
            InitializeComponent();
        }
        public MyImagePanel(string img, string title)
        {
            try
            {
                imgUrl = img;
                this.title = title;
                this.BorderStyle = BorderStyle.FixedSingle;
                //
                // panel2
                //
                this.Name  = "panel2";
                this.Size = new System.Drawing.Size(108, 168);
                pict = new PictureBox();
            // If the file cannot be loaded as a Bitmap, the empty catch skips the remaining steps,
            // so neither the label nor the picture is added.
            pict.Image = new Bitmap(img);
            pict.Location = new System.Drawing.Point(3, 3);
                pict.Size = new System.Drawing.Size(100, 142);
                pict.SizeMode = PictureBoxSizeMode.StretchImage;
                // The picture covers most of the panel, so its MouseDown also goes to the click
                // handler, which selects the image.
                pict.MouseDown += new System.Windows.Forms.MouseEventHandler(MyImagePanel_Click);
                // // label1
                label1 = new Label();
                label1.AutoSize = true;
                label1.Location = new System.Drawing.Point(4, 150);
                label1.Size = new System.Drawing.Size(131, 13);
             
                label1.Text = title;
                this.Controls.Add( label1);
                this.Controls.Add( pict);
            } catch
            {
                
            }
                InitializeComponent();
        }

       

        public void setImageURL(string url)
        {
            this.imgUrl = url;
        }

        public void setTitle(string title)
        {
            // This updates only the field; the label's text stays as it was set in the
            // constructor.
            this.title = title;
        }

        private void MyImagePanel_Click(object sender, EventArgs e)
        {
            GlobalClass.GlobalVar = this.imgUrl;
            // AF is null unless the caller assigns it, and then the click only records the path.
            if(AF!=null) AF.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

      

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MyImagePanel
            // 
            this.Click += new System.EventHandler(this.MyImagePanel_Click);
            this.ResumeLayout(false);

        }
    }
}
