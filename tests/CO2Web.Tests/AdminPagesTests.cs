/*
 * Drives the admin pages of the running site copy over HTTP and checks both the responses and the
 * files under App_Data that those pages write. Every test shares one Site, so the table,
 * translations and node tree files keep changes from earlier tests. For that reason, assertions
 * look for each test's own marker values, or count rows from the file as it is now, rather than
 * relying on fixed positions. Save and AppendRow post a full row to productssave.aspx, while the
 * Web Forms pages are posted through Site.Post so their hidden state travels back. Clients do not
 * follow redirects, so a redirect shows up as a 302 with its Location.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace CO2Web.Tests
{
    /// <summary>
    /// Classes in the same xUnit collection run one after another and receive the same Site
    /// instance.
    /// </summary>
    [Collection("site")]
    public class AdminPagesTests
    {
        /// <summary>
        /// The trailing slash lets page names be appended directly.
        /// </summary>
        private const string Admin = "/templates/pages/admin/";

        private readonly Site _site;

        public AdminPagesTests(Site site)
        {
            _site = site;
        }

        /// <summary>
        /// The file is read again on every access, so each use sees it after the latest request.
        /// </summary>
        private string Table => File.ReadAllText(_site.FilePath("App_Data/table.csv"));

        /// <summary>
        /// Sends a row's 99 fields, the given ones first and the rest empty, with row_id when one is given.
        /// </summary>
        private static async Task Save(HttpClient client, string rowId, params string[] values)
        {
            // For example, Save(client, "4", "Tråg", "2;3 L") gives field_1 = "Tråg", field_2 =
            // "2;3 L" and field_3 to field_99 = "".
            var fields = Enumerable.Range(1, 99).ToDictionary(i => "field_" + i, i => i <= values.Length ? values[i - 1] : "");
            // Without row_id the tests expect the row to be appended, and with it the row of that
            // index is replaced.
            if (rowId != null)
                fields["row_id"] = rowId;
            var response = await client.PostAsync(Admin + "productssave.aspx", new FormUrlEncodedContent(fields));
            // The page answers with the bare text ok, so any other body fails here and shows what
            // came back.
            Assert.Equal("ok", await response.Content.ReadAsStringAsync());
        }

        private async Task<int> AppendRow(HttpClient client, string material)
        {
            await Save(client, null, material);
            // The first line of the file is a header and data rows are indexed from 0, so the last
            // row's index is the line count minus 2. A header plus 7 rows gives 8 lines and index
            // 6, and that row sits at line index + 1.
            return File.ReadAllLines(_site.FilePath("App_Data/table.csv")).Length - 2;
        }

        [Fact]
        public async Task AdminPage_WithoutLogin_RedirectsToLogin()
        {
            // A fresh client has no login cookie.
            var response = await _site.Client().GetAsync(Admin + "products.aspx");
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            // OriginalString keeps the relative Location exactly as the server sent it.
            Assert.Equal(Admin + "loginpage.aspx", response.Headers.Location.OriginalString);
        }

        [Fact]
        public async Task Login_WrongPassword_ShowsText_AndSetsNoLogin()
        {
            var client = _site.Client();
            // A wrong password leaves the login page in place and sets no session, so the same
            // client is still redirected.
            var response = await _site.Login(client, "wrong");
            Assert.Contains("Wrong username or password", await response.Content.ReadAsStringAsync());
            Assert.Equal(HttpStatusCode.Found, (await client.GetAsync(Admin + "products.aspx")).StatusCode);
        }

        [Fact]
        public async Task Login_RightPassword_LeadsToProducts()
        {
            var client = _site.Client();
            // Login returns the raw postback response, whose redirect points to products. The
            // cookie it sets lets the next GET answer 200.
            var response = await _site.Login(client, "co2admin");
            Assert.Equal(Admin + "products.aspx", response.Headers.Location.OriginalString);
            Assert.Equal(HttpStatusCode.OK, (await client.GetAsync(Admin + "products.aspx")).StatusCode);
        }

        [Fact]
        public async Task Products_ListsRowsWithIndexColumn()
        {
            var page = await (await _site.Admin()).GetStringAsync(Admin + "products.aspx");
            // Each row is rendered as a JSON array with its row index put in front as an extra ID
            // column.
            Assert.Contains("[\"0\",\"Carton\",\"1 L\",\"Screw cap\",\"Standard\"", page);
            Assert.Contains("[\"4\",\"Pouch\"", page);
            Assert.Contains("columns: [{\"title\":\"ID\"},{\"title\":\"Material\"}", page);
        }

        [Fact]
        public async Task ProductsSave_AppendsRow_ThenEditsIt()
        {
            var client = await _site.Admin();
            var row = await AppendRow(client, "Tråg");
            // Material followed by 98 separators for the empty fields 2 to 99, then a newline. The
            // non-ASCII å checks that the text reaches the file intact.
            Assert.EndsWith("\nTråg" + new string(';', 98) + "\n", Table);
            Assert.Contains("\"Tråg\"", await client.GetStringAsync(Admin + "products.aspx"));

            var page = await client.GetStringAsync(Admin + "productsedit.aspx?id=" + row);
            // The edit form HTML-encodes the å as &#229;.
            Assert.Contains("<input name=\"field_1\" value=\"Tr&#229;g\" />", page);

            // The table has no quoting: a separator in a value must not add a column.
            await Save(client, row.ToString(), "Tråg", "2;3 L");
            // The semicolon inside the value is expected to come back as a comma. Field 2 is now
            // filled, so 97 separators remain.
            Assert.Equal("Tråg;2,3 L" + new string(';', 97), File.ReadAllLines(_site.FilePath("App_Data/table.csv"))[row + 1]);
        }

        [Fact]
        public async Task ProductsDelete_RemovesRow()
        {
            var client = await _site.Admin();
            // A second row after Låda makes it possible to check that deleting by index removes
            // only the target row.
            await AppendRow(client, "Låda");
            var row = await AppendRow(client, "Crate");
            Assert.Contains("Crate", Table);
            await client.GetAsync(Admin + "productsdelete.aspx?id=" + row);
            Assert.DoesNotContain("Crate", Table);
            Assert.Contains("Pouch", Table);
            // Låda must still start its own line, so the row before the deleted one is untouched.
            Assert.Contains("\nLåda;", Table);
        }

        [Fact]
        public async Task Translations_SavedText_ShowsOnPages()
        {
            var client = await _site.Admin();
            var page = await client.GetStringAsync(Admin + "translations.aspx");
            // The entry is listed as a JSON array whose first two items are the group and the key
            // used below.
            Assert.Contains("[\"Gallery\",\"Start page title\",\"Packaging\",\"Packaging\"]", page);
            // Posted to the page's own URL with its hidden fields. The edit fields go under their
            // bare names, while the button goes under the content prefix.
            await Site.Post(client, Admin + "translations.aspx", page, new Dictionary<string, string>
            {
                ["editgroup"] = "Gallery",
                ["editkey"] = "Start page title",
                ["editvalue"] = "Our packaging",
                [Site.Content + "btnSave"] = "Save",
            });
            Assert.Contains("\"Value\": \"Our packaging\"", File.ReadAllText(_site.FilePath("App_Data/translations.json")));
            // The gallery's start-page link shows the saved text.
            Assert.Contains(">Our packaging</a>", await client.GetStringAsync("/templates/pages/imagepage.aspx"));
        }

        [Fact]
        public async Task UploadCsv_ReplacesTableOnlyWhenNamedTableCsv()
        {
            var client = await _site.Admin();
            var page = await client.GetStringAsync(Admin + "uploadcsv.aspx");
            var upload = new Dictionary<string, string> { [Site.Content + "CSVUploadButton"] = "Upload" };
            // The upload body is the current table plus one marked row, so a successful replace
            // can be checked by exact equality.
            var table = Table + "Uploaded" + new string(';', 98) + "\n";

            // The content is a valid table, but the wrong file name alone must be rejected.
            var response = await Site.Post(client, Admin + "uploadcsv.aspx", page, upload, Site.Content + "CSVUpload", "other.csv", table);
            Assert.Contains("The file must be named table.csv", await response.Content.ReadAsStringAsync());
            // A postback with no file part at all gives the prompt instead.
            response = await Site.Post(client, Admin + "uploadcsv.aspx", page, upload);
            Assert.Contains("Choose a file", await response.Content.ReadAsStringAsync());
            // Neither rejected attempt may change the table.
            Assert.DoesNotContain("Uploaded", Table);

            response = await Site.Post(client, Admin + "uploadcsv.aspx", page, upload, Site.Content + "CSVUpload", "table.csv", table);
            Assert.Contains("The table has been replaced", await response.Content.ReadAsStringAsync());
            // The file now holds exactly the uploaded text.
            Assert.Equal(table, Table);
        }

        [Fact]
        public async Task DownloadCsv_SendsTable()
        {
            var client = await _site.Admin();
            var page = await client.GetStringAsync(Admin + "uploadcsv.aspx");
            // The download is a postback of the same page, not a separate URL.
            var response = await Site.Post(client, Admin + "uploadcsv.aspx", page, new Dictionary<string, string> { [Site.Content + "DownloadButton"] = "Download" });
            Assert.Equal("text/csv", response.Content.Headers.ContentType.MediaType);
            // The body must match the file byte for byte after the earlier tests' edits.
            Assert.Equal(Table, await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task UploadImage_KeepsPngAndDropsOtherFiles()
        {
            var client = await _site.Admin();
            var page = await client.GetStringAsync("/templates/pages/upload.aspx");
            var button = new Dictionary<string, string> { [Site.Content + "btnUploadImage"] = "Upload" };
            // Both uploads carry plain text as their content and differ only in their names.
            var response = await Site.Post(client, "/templates/pages/upload.aspx", page, button, Site.Content + "fuImage", "new.png", "png");
            Assert.Contains("<img src=\"/content/Images/new.png\"", await response.Content.ReadAsStringAsync());
            await Site.Post(client, "/templates/pages/upload.aspx", page, button, Site.Content + "fuImage", "note.txt", "text");
            // No file may be written for the .txt upload.
            Assert.False(File.Exists(_site.FilePath("Content/Images/note.txt")));
        }

        [Fact]
        public async Task NodeTree_RenameAndAddChild_AreSaved()
        {
            var client = await _site.Admin();
            var url = Admin + "test.aspx";
            var page = await client.GetStringAsync(url);
            // Saving before any node is selected must still answer 200.
            var response = await Site.Post(client, url, page, new Dictionary<string, string> { [Site.Content + "btnSave"] = "Save" });
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);

            // Posting __EVENTTARGET and __EVENTARGUMENT imitates the tree's own postback. The
            // argument is sent as the control would send it.
            page = await (await Site.Post(client, url, page, new Dictionary<string, string>
            {
                ["__EVENTTARGET"] = Site.Content + "tree",
                ["__EVENTARGUMENT"] = "sel|1",
            })).Content.ReadAsStringAsync();
            // The title box now holds Bottle, which shows the node was selected.
            Assert.Contains("value=\"Bottle\"", page);

            // Building on the page from the previous response carries the selection in its view
            // state.
            page = await (await Site.Post(client, url, page, new Dictionary<string, string>
            {
                [Site.Content + "txtTitle"] = "Bottles",
                [Site.Content + "btnSave"] = "Save",
            })).Content.ReadAsStringAsync();
            // The pattern requires ID "3" to follow Title "Bottles" with no { in between, that is,
            // inside the same JSON object.
            Assert.Matches("\"Title\":\"Bottles\",[^{]*\"ID\":\"3\"", File.ReadAllText(_site.FilePath("App_Data/data.json")));

            await Site.Post(client, url, page, new Dictionary<string, string> { [Site.Content + "btnAddChild"] = "Add child" });
            // The new child is written after the 0.5 L node with the default title Ny nod.
            Assert.Matches("\"Title\":\"0.5 L\".*\"Title\":\"Ny nod\"", File.ReadAllText(_site.FilePath("App_Data/data.json")));
        }
    }
}
