/*
 * Base for every shown page. It gives the markup a translation helper and image URL builders. Each
 * URL puts the node's image name under /content/images and adds .png, and ImageUrl and ThumbUrl
 * build the same path.
 */
using CO2Web.Library;
using System.Web;

namespace CO2Web.Templates.Pages
{
    public class BasePage : System.Web.UI.Page
    {
        public string Translate(string key, string group, params object[] parameters)
        {
            return Translations.Translate(key, group, parameters);
        }

        public string ResultImageUrl(Node node)
        {
            return "/content/images/" + node.LastImage + ".png";
        }

        public string ImageUrl(Node node)
        {
            
            return "/content/images/" + node.ImageUrl + ".png";
        }

        public string ThumbUrl(Node node)
        {
            return "/content/images/" + node.ImageUrl + ".png";
        }
    }
    


    
}
