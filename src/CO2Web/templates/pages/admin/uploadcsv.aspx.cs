/*
 * Lets an admin replace or download the product table. Upload accepts only a file named table.csv
 * and saves it over App_Data/table.csv. Every page that reads the table uses the new file on its
 * next request. Download streams the file to the browser as an attachment in chunks of up to
 * 10,000 bytes, then ends the response.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CO2Web.Templates.Pages.Admin
{
    public partial class UploadCSV : BaseAdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            CSVUploadButton.Text = Translate("UploadButtonText", "Admin");
            DownloadButton.Text = Translate("DownloadButtonText", "Admin");
        }

        protected void CSVUploadButton_Click(object sender, EventArgs e)
        {
            // Get the file from the web page
            string uploadFolderPath = Server.MapPath("~/App_Data");
            if (CSVUpload.HasFile)
            {
                // The name comparison is exact and case-sensitive, so Table.csv is refused, and
                // the upload can only ever overwrite table.csv.
                if (CSVUpload.FileName == "table.csv")
                {
                    string path = System.IO.Path.Combine(uploadFolderPath, CSVUpload.FileName);
                    // SaveAs replaces the current table in place.
                    CSVUpload.SaveAs(path);
                    StatusLiteral.Text = Translate("UploadComplete", "Admin");
                }
                else
                    StatusLiteral.Text = Translate("NameOfTheCsvMustBe", "Admin");
            }
            else
            {
                StatusLiteral.Text = Translate("ChooseAFile", "Admin");
            }
        }

        protected void DownloadButton_Click(object sender, EventArgs e)
        {
            string path = Server.MapPath("~/App_Data/table.csv");
            String strFile = "table.csv";
            System.IO.Stream iStream = null;

            try
            {

                // Open the file.
                iStream = new System.IO.FileStream
                (path, System.IO.FileMode.Open,
                System.IO.FileAccess.Read, System.IO.FileShare.Read);
                // Total bytes to read:
                long dataToRead = iStream.Length;

                Response.ContentType = "text/csv";
                // The attachment header makes the browser save the file as table.csv instead of
                // showing it.
                Response.AddHeader("Content-Disposition", "attachment; filename=" + strFile);

                // For example, a 25,000-byte file goes out as 10,000, 10,000 and 5,000 bytes, each
                // flushed at once.
                while (dataToRead > 0)
                {

                    // Verify that the client is connected.
                    if (Response.IsClientConnected)
                    {

                        // Read the data in buffer. 
                        byte[] Buffer = new byte[10000];
                        // Read may return fewer bytes than requested, so only length bytes are
                        // written.
                        int length = iStream.Read(Buffer, 0, 10000);

                        // Write the data to the current output stream.
                        Response.OutputStream.Write(Buffer, 0, length);

                        // Flush the data to the HTML output.
                        Response.Flush();

                        // Subtracting the bytes actually read, not the buffer size, keeps the
                        // remaining count correct.
                        dataToRead = dataToRead - length;
                    }
                    else
                    {
                        //prevent infinite loop if user disconnects
                        dataToRead = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                // Trap the error, if any.
                Response.Write(ex.Message);
            }
            finally
            {
                // iStream is still null when opening the file failed, so only an opened stream is
                // closed.
                if (iStream != null)
                {
                    //Close the file. 
                    iStream.Close();
                }
            }
            // End stops page rendering, so no page markup follows the file bytes. It ends the
            // request by throwing ThreadAbortException, and because it sits outside the try, the
            // catch does not trap that exception.
            Response.End();
        }



    }
}
