/*
 * Saves uploaded .jpg and .png files into ~/Content/Images or ~/Content/Images/Thumbs and lists
 * what each folder holds. The two button handlers are wired in OnInit and run during the postback
 * before OnPreRender. A file saved by either handler therefore already appears in the listing of
 * the same response. Each listed file becomes a panel holding its image and its name.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CO2Web.Templates.Pages
{
    public partial class Upload : BaseAdminPage
    {
        protected override void OnInit(EventArgs e)
        {
            this.btnUploadImage.Click += new EventHandler(btnUploadImage_Click);
            this.btnUploadThumb.Click += new EventHandler(btnUploadThumb_Click);
            base.OnInit(e);
        }

        protected override void OnPreRender(EventArgs e)
        {
            LoadImages("Images", this.pcImage.Controls);
            LoadImages("Images/Thumbs", this.pcThumbs.Controls);
            base.OnPreRender(e);
        }

        private void LoadImages(string url, ControlCollection controls)
        {
            string p = Server.MapPath("~/Content/" + url);
            // GetFiles returns only the folder's own files, so files in the Thumbs subfolder don't
            // appear in the Images listing.
            var files = new DirectoryInfo(p).GetFiles();
            foreach (var f in files)
            {
                // Extensions are compared in lower case, so "PHOTO.JPG" is listed while ".jpeg"
                // and ".gif" files are skipped. IsImageFile applies the same rule to uploads.
                if (f.Extension.ToLower() != ".jpg" && f.Extension.ToLower() != ".png") continue;

                var panel = new Panel();
                panel.Controls.Add(new Image
                {
                    ImageUrl = "/content/" + url + "/" + f.Name,
                    AlternateText = f.Name
                });
                panel.Controls.Add(new Label { Text = f.Name });
                controls.Add(panel);
            }
        }

        private static bool IsImageFile(string fileName)
        {
            string ext = Path.GetExtension(fileName).ToLower();
            return ext == ".jpg" || ext == ".png";
        }

        private void btnUploadThumb_Click(object sender, EventArgs e)
        {
            string p = Server.MapPath("~/Content/Images/Thumbs");
            if (this.fuThumb.HasFile)
            {
                // GetFileName keeps only the last part of the name the client sent, so a full path
                // becomes a bare file name inside the Thumbs folder.
                string name = Path.GetFileName(this.fuThumb.FileName);
                if (!IsImageFile(name)) return;
                string path = Path.Combine(p, name);
                this.fuThumb.SaveAs(path);
            }
        }

        private void btnUploadImage_Click(object sender, EventArgs e)
        {
            string p = Server.MapPath("~/Content/Images");
            if (this.fuImage.HasFile)
            {
                string name = Path.GetFileName(this.fuImage.FileName);
                if (!IsImageFile(name)) return;
                string path = Path.Combine(p, name);
                this.fuImage.SaveAs(path);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
