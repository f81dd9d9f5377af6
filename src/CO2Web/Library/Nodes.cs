/*
 * Builds the product tree from the semicolon-separated table.csv and keeps the translation strings
 * that all pages share. LoadFromCSV turns each row into a path of four Nodes, keyed by their
 * joined leading cells, and hangs the full row on the fourth node, where the GWP getters read it.
 * Translations loads one static group list on first use. It writes the list back to
 * translations.json whenever Translate adds an entry or Update changes one, always under SyncRoot.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using System;
using System.IO;

namespace CO2Web.Library
{
    public class Node
    {
        /// <summary>
        /// Joins a node's leading cells in ID, so the ID spells out the node's path from the top.
        /// </summary>
        public const string IDDelimiter = "---";

        public string Title { get; set; }
        public string ImageUrl { get; set; }     
        public string ID { get; set; }
        public List<Node> Nodes { get; set; }
        public string PaperWeight { get; set; }
        public string AluminiumWeight { get; set; }
        public string PlasticWeight { get; set; }
        public string BiobasedWeight { get; set; }
        public string CapOpeningWeight { get; set; }
        public string SleevePlusTopWeight { get; set; }
        public string TotalWeight { get; set; }


        /// <summary>
        /// Left out of JSON so that serializing the tree does not loop from a child back to its
        /// parent.
        /// </summary>
        [JsonIgnore]
        public Node Parent { get; set; }
        public string[] Data { get; set; }
        public string LastImage { get; set; }

        /// <summary>
        /// Raw materials
        /// </summary>
        public int GetGWPRaw()
        {
            int val = 0;
            // An empty or non-integer cell gives 0 instead of an exception, so it adds nothing to
            // GetGWPTotal.
            if (!int.TryParse(Data[90], out val))
            {
                return 0;
            }
            return val;
        }

        /// <summary>
        /// Production and transport
        /// </summary>
        public int GetGWPConv()
        {
            int val = 0;
            if (!int.TryParse(Data[91], out val))
            {
                return 0;
            }
            return val;
        }

        /// <summary>
        /// Raw materials, production and transport
        /// </summary>
        public int GetGWPTotal()
        {
            return GetGWPConv() + GetGWPRaw();
        }

        public Node()
        {
            Nodes = new List<Node>();
        }

        /// <summary>
        /// Joins the ancestor titles, top level first, without this node's own title. Node D under
        /// A, B, C gives "A B C", and a top-level node gives an empty string.
        /// </summary>
        public string ConcatTitle()
        {
            List<Node> nodes = new List<Node>();
            Node parent = Parent;
            while (parent != null)
            {
                nodes.Add(parent);
                parent = parent.Parent;
            }
            nodes.Reverse();
            return string.Join(" ", nodes.Select(x => x.Title));
        }

        public string ConcatTitleWithPerforation()
        {
            return ConcatTitle() + " with " + Title;
        }

        public static List<Node> LoadFromCSV()
        {
            Dictionary<string, Node> mapping = new Dictionary<string, Node>();
            var lines = File.ReadAllLines(HttpContext.Current.Server.MapPath("~/App_Data/table.csv"));
            List<Node> top = new List<Node>();
            foreach (var line in lines.Skip(1))
            {
                var items = line.Split(';');

                // Rows whose cell 98 is empty are left out of the tree.
                if(!string.IsNullOrEmpty(items[98]))
                {

                    // Level 0
                    for (int i = 0; i < 4; i++)
                    {
                        // Level i uses cells 0 to i as its ID. Cells A;B;C;D give A, A---B,
                        // A---B---C and A---B---C---D, so rows that share leading cells share
                        // nodes.
                        Node n = null;
                        // id1
                        string id = string.Join(IDDelimiter, items.Take(i + 1).ToArray());

                        // does not exist, add
                        if (!mapping.TryGetValue(id, out n))
                        {
                            // Weights and images come from the first row that reaches this ID, and
                            // later rows reuse the node unchanged. The level image is cell 94 + i.
                            n = new Node() { ID = id, Title = items[i], SleevePlusTopWeight = items[79], CapOpeningWeight = items[82], TotalWeight = items[83], PaperWeight = items[84], AluminiumWeight = items[85], PlasticWeight = items[86], BiobasedWeight = items[87], ImageUrl = items[94 + i], LastImage = items[98] };
                            mapping[n.ID] = n;
                        }
                        if(i != 0)
                        {
                            string parent = string.Join(IDDelimiter, items.Take(i).ToArray());
                            // The Contains check stops a shared node from being added to its
                            // parent once for every row that passes through it.
                            if (!mapping[parent].Nodes.Contains(n))
                            {
                                mapping[parent].Nodes.Add(n);
                                n.Parent = mapping[parent];
                            }
                        }
                        else
                        {
                            if (!top.Contains(n))
                                top.Add(n);
                        }

                        // Only the deepest node keeps the row. If two rows share all four leading
                        // cells, the later row's Data wins.
                        if(i == 3)
                        {
                            n.Data = items;
                        }
                    }
                }
            }
            return top;
        }
    }

    public class Translations
    {
        public static List<TranslationGroup> Groups { get; private set; }

        /// <summary>
        /// Guards Groups and the JSON file, which all requests share.
        /// </summary>
        public static readonly object SyncRoot = new object();

        /// <summary>
        /// An unknown group or key is created with a "Missing: group/key" value and saved at once,
        /// so the file gathers every key that pages ask for.
        /// </summary>
        public static string Translate(string key, string group, params object[] parameters)
        {
            lock (SyncRoot)
            {
                EnsureLoaded();

                bool save = false;
                TranslationGroup foundGroup = Groups.Where(x => x.Name == group).FirstOrDefault();
                if (foundGroup == null)
                {
                    foundGroup = new TranslationGroup() { Name = group };
                    Groups.Add(foundGroup);
                    save = true;
                }

                Translation trans = foundGroup.Translations.Where(x => x.Key == key).FirstOrDefault();
                if (trans == null)
                {
                    trans = new Translation() { Key = key, Value = "Missing: " + foundGroup.Name + "/" + key };
                    foundGroup.Translations.Add(trans);
                    save = true;
                }

                // Known keys cause no file write.
                if (save)
                    Save();
                return trans.Value;
            }
        }

        private static void Save()
        {
            string str = JsonConvert.SerializeObject(Groups, Formatting.Indented);
            File.WriteAllText(HttpContext.Current.Server.MapPath("~/App_Data/translations.json"), str);
        }

        /// <summary>
        /// Every shown caller holds SyncRoot. Groups is filled once, from the cache entry if
        /// present and otherwise from translations.json, and an empty list replaces a null result.
        /// </summary>
        public static void EnsureLoaded()
        {
            if (Groups == null)
                Groups = (List<TranslationGroup>)HttpContext.Current.Cache["cached_translations"];
            if (Groups == null)
            {
                Groups = JsonConvert.DeserializeObject<List<TranslationGroup>>(File.ReadAllText(HttpContext.Current.Server.MapPath("~/App_Data/translations.json")));
                if (Groups == null)
                    Groups = new List<TranslationGroup>();
            }
        }

        public static void Update(string group, string key, string value)
        {
            lock (SyncRoot)
            {
                EnsureLoaded();

                // First throws when the group or key is absent, before anything is saved, so only
                // entries that Translate already created can be changed.
                var trans = Groups.Where(x => x.Name == group).First().Translations.Where(x => x.Key == key).First();
                trans.Value = value;

                Save();
            }
        }
    }

    public class Translation
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    public class TranslationGroup
    {
        public string Name { get; set; }
        public List<Translation> Translations { get; set; }

        public TranslationGroup()
        {
            Translations = new List<Translation>();
        }
    }

    
}
