/*
 * Requests the public pages of the shared running site without logging in, and checks the HTML and
 * redirects they return. The gallery is walked by its id query value, in which levels are joined
 * by --- and spaces are sent as +. A level with a single option is expected to be skipped, either
 * by listing the next level or by redirecting to the result page. Because Site renames the Intro
 * translation key, the start page meets a missing text.
 */
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace CO2Web.Tests
{
    /// <summary>
    /// The same collection as the admin tests, so these tests share one server and data with them
    /// and never run alongside them.
    /// </summary>
    [Collection("site")]
    public class PublicPagesTests
    {
        private readonly Site _site;

        public PublicPagesTests(Site site)
        {
            _site = site;
        }

        [Fact]
        public async Task StartPage_AnswersThroughWebMaster_AndLeadsToGallery()
        {
            var page = await _site.Client().GetStringAsync("/templates/pages/startpage.aspx");
            Assert.Contains("<h1>CO2 calculator for packaging</h1>", page);
            Assert.Contains("href=\"imagepage.aspx\"", page);
        }

        [Fact]
        public async Task UnknownText_ShowsMissing_AndIsWrittenToTranslations()
        {
            var page = await _site.Client().GetStringAsync("/templates/pages/startpage.aspx");
            // The key is missing from the copied translations, so the page shows the placeholder
            // text.
            Assert.Contains("Missing: StartPage/Intro", page);
            // The missing entry is expected to be written back into the file with the placeholder
            // as its value.
            Assert.Contains("\"Value\": \"Missing: StartPage/Intro\"", File.ReadAllText(_site.FilePath("App_Data/translations.json")));
        }

        [Fact]
        public async Task Gallery_ShowsTopLevel_WithoutRowsLackingResultImage()
        {
            var page = await _site.Client().GetStringAsync("/templates/pages/imagepage.aspx");
            Assert.Contains("<a href=\"?id=Carton\"><img src=\"/content/images/carton.png\"", page);
            Assert.Contains("<a href=\"?id=Bottle\"><img src=\"/content/images/bottle.png\"", page);
            // Pouch is a table row, but it has no result image, so the gallery leaves it out.
            Assert.DoesNotContain("Pouch", page);
        }

        [Fact]
        public async Task Gallery_UnknownId_ShowsTopLevel()
        {
            // An id that matches no level falls back to the top level.
            var page = await _site.Client().GetStringAsync("/templates/pages/imagepage.aspx?id=Tin");
            Assert.Contains("<a href=\"?id=Carton\">", page);
        }

        [Fact]
        public async Task Gallery_SkipsSingleChildLevel()
        {
            var page = await _site.Client().GetStringAsync("/templates/pages/imagepage.aspx?id=Bottle");
            // Bottle has the single child 0.5 L, so the page also lists that child's caps, with
            // ids extended by both levels.
            Assert.Contains("<a href=\"?id=Bottle---0.5+L\">0.5 L</a>", page);
            Assert.Contains("?id=Bottle---0.5+L---Screw+cap", page);
            Assert.Contains("?id=Bottle---0.5+L---Sports+cap", page);
        }

        [Fact]
        public async Task Gallery_Leaf_RedirectsToResultPage()
        {
            var response = await _site.Client().GetAsync("/templates/pages/imagepage.aspx?id=Carton---1+L---Screw+cap");
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            // Only Standard is left under Carton, 1 L, Screw cap, so the page redirects straight
            // to its result with that level appended.
            Assert.Equal("/templates/pages/resultpage.aspx?id=Carton---1+L---Screw+cap---Standard", response.Headers.Location.OriginalString);
        }

        [Fact]
        public async Task ResultPage_ShowsTitlesFiguresAndWeights()
        {
            var page = await _site.Client().GetStringAsync("/templates/pages/resultpage.aspx?id=Carton---1+L---Screw+cap---Standard");
            // The level titles are joined by spaces, with "with" before the last one.
            Assert.Contains("<h3>Carton 1 L Screw cap with Standard</h3>", page);
            Assert.Contains("/content/images/result1.png", page);
            Assert.Contains("<td>120</td><td>77 %</td>", page);
            Assert.Contains("<td>35</td><td>22 %</td>", page);
            // The total is 120 + 35 = 155.
            Assert.Contains("<td>155</td>", page);
            Assert.Contains("<td>Paper</td><td>22 g</td>", page);
            Assert.Contains("<td>Cap and opening</td><td>3 g</td>", page);
        }

        [Fact]
        public async Task ResultPage_HidesCapOpening_ForZeroWeight()
        {
            var page = await _site.Client().GetStringAsync("/templates/pages/resultpage.aspx?id=Carton---1+L---No+cap---Standard");
            // With no cap, the total weight is 25 g, and the zero-weight cap row is not shown.
            Assert.Contains("<td>Total weight</td><td>25 g</td>", page);
            Assert.DoesNotContain("Cap and opening", page);
        }

        [Fact]
        public async Task ResultPage_WithoutKnownId_RedirectsToGallery()
        {
            // Both a missing id and an unknown id must redirect to the gallery.
            foreach (var url in new[] { "resultpage.aspx", "resultpage.aspx?id=Tin" })
            {
                var response = await _site.Client().GetAsync("/templates/pages/" + url);
                Assert.Equal(HttpStatusCode.Found, response.StatusCode);
                Assert.Equal("/templates/pages/imagepage.aspx", response.Headers.Location.OriginalString);
            }
        }
    }
}
