/*
 * Fetches blog templates and posts through BlogImporter, which uses the caller's IWebProxy, and
 * turns the returned DataSets into TemplateMetadata and Post objects; one method instead reads an
 * RSS syndication feed straight into Post objects. The class holds no state, so each call builds a
 * new importer and the methods can be called in any order. The template helpers work on a list
 * already fetched by GetTemplates: GetCategories lists the distinct categories, and
 * GetTemplatesByCategory filters by category and search words. The DataSet-based post methods wrap
 * Content in a styled div and build a plain-text preview capped at 200 characters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solmeren.Common;
using System.Xml.Linq;
using System.Data;
using VELVENEX.BlogEngine.VelvenexBlog;
using System.Xml;
using Solmeren.ProjectsCommon;
using System.Net;

namespace VELVENEX.BlogEngine
{
    public static class BlogController
    {
        /// <summary>
        /// Category: Important 
        /// </summary>
        public const string CATEGORY_IMPORTANT = "63fb86e8-5422-4ddf-9fe3-7969fafcd106";

        /// <summary>
        /// Category: Editor
        /// </summary>
        public const string CATEGORY_EDITOR = "6d0023a2-f692-43a3-a949-4847ef8cc138";

        public static XElement GetTemplateData(string filename, IWebProxy proxy)
        {
            var data = new BlogImporter() { Proxy = proxy }.GetTemplateData(filename);
            // Returns null when the importer gives null or an empty string; any non-empty text
            // must be well-formed XML with a single root element, or XElement.Parse throws.
            if (!string.IsNullOrEmpty(data))
            {
                return XElement.Parse(data);
            }

            return null;
        }

        /// <summary>
        /// Return available categories
        /// </summary>
        public static IEnumerable<string> GetCategories(IEnumerable<TemplateMetadata> templates)
        {
            List<string> outDataFile = new List<string>();

            // Keeps first-seen order and skips repeats by scanning the list built so far, so
            // categories A, B, A yield [A, B]; the comparison is exact and case-sensitive.
            foreach (var template in templates)
            {
                var query = from xe in outDataFile
                            where xe == template.Category
                            select xe;

                if (query.Count() == 0)
                {
                    outDataFile.Add(template.Category);
                }
            }

            return outDataFile;
        }

        /// <summary>
        /// Return templates of a category, filtered by the search words (if given)
        /// </summary>
        public static IEnumerable<TemplateMetadata> GetTemplatesByCategory(IEnumerable<TemplateMetadata> templates, string categoryName, string searchString)
        {
            // Either branch returns a lazy query, so the templates are enumerated only when the
            // caller iterates the result.
            if (string.IsNullOrEmpty(searchString))
            {
                return templates.Where(xe => xe.Category == categoryName);
            }
            else if (!string.IsNullOrEmpty(searchString))
            {
                // The search text is lowered, trimmed and split on spaces with empty pieces
                // dropped, so "  Red  Car " becomes ["red", "car"]; a whitespace-only string still
                // reaches this branch and yields an empty word table.
                var ftable = searchString.ToLower().Trim().Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                // Description and Name are joined with a space so that words from both fields are
                // checked together by ContainsAllInTable.
                return templates.Where(xe => (xe.Description + " " + xe.Name).ContainsAllInTable(ftable)
                    && xe.Category == categoryName);
            }

            return new List<TemplateMetadata>();
        }

        public static IEnumerable<TemplateMetadata> GetTemplates(IWebProxy proxy)
        {
            List<TemplateMetadata> templates = new List<TemplateMetadata>();
            var data = new BlogImporter() { Proxy = proxy }.GetTemplatesList();
            if (data != null && data.Tables.Count > 0)
            {
                // Only the first table is read; each row must have Name, Category, FileName and
                // Description columns, and a DBNull cell becomes an empty string through ToString.
                foreach (DataRow row in data.Tables[0].Rows)
                {
                    TemplateMetadata template = new TemplateMetadata();
                    template.Name = row["Name"].ToString();
                    template.Category = row["Category"].ToString();
                    template.FileName = row["FileName"].ToString();
                    template.Description = row["Description"].ToString();

                    templates.Add(template);
                }
            }

            return templates;
        }

        public static Post[] GetPosts(IWebProxy proxy)
        {
            return GetPosts(CATEGORY_EDITOR, proxy);
        }

        public static Post[] GetImportant(IWebProxy proxy)
        {
            return GetPosts(CATEGORY_IMPORTANT, proxy);
        }

        public static Post[] GetPosts(string categoryID)
        {
            // Uses the system's default proxy settings.
            return GetPosts(categoryID, WebRequest.GetSystemWebProxy());
        }

        public static Post[] GetPosts(string categoryID, IWebProxy proxy)
        {
            List<Post> posts = new List<Post>();
            var data = new BlogImporter() { Proxy = proxy }.GetPosts(categoryID);
            if (data != null && data.Tables.Count > 0)
            {
                var table = data.Tables[0];
                if (table.Rows.Count > 0)
                {
                    // Select returns the rows sorted newest first without changing the order
                    // inside the DataTable.
                    var rows = table.Select(null, "DateModified DESC");

                    foreach (DataRow row in rows)
                    {
                        string description = string.Empty;
                        // Wrapping the content in a div gives mixed text and tags a single root so
                        // it can parse, and Value keeps only the text; a 250-character text
                        // becomes its first 200 characters plus "...", 203 in all. A parse failure
                        // is swallowed by the empty catch, leaving the preview empty while the
                        // post is still added.
                        try
                        {
                            var desc_xml = string.Format("<div>{0}</div>", row["Content"]);
                            var xml = XElement.Parse(desc_xml);
                            description = xml.Value;
                            if (description.Length > 200)
                            {
                                description = description.Substring(0, 200) + "...";
                            }
                        }
                        catch { }

                        // Type is looked up from categoryID with
                        // GetEnumByDescriptionAttributeString on PostType.
                        posts.Add(new Post()
                        {
                            DateModified = Convert.ToDateTime(row["DateModified"]),
                            Title = row["Title"].ToString(),
                            Content = string.Format("<div style=\"color:#555; font-family:Verdana,Helvetica,Sans-serif; font-size:12px;\">{0}</div>", row["Content"]),
                            ID = row["ID"].ToString(),
                            Type = (PostType)typeof(PostType).GetEnumByDescriptionAttributeString(categoryID),
                            ShortDescription = description
                        });
                    }
                }
            }

            return posts.ToArray();
        }

        public static Post[] GatPostFromSyndication()
        {
            List<Post> posts = new List<Post>();
            XmlReader reader = XmlReader.Create("http://blog.example/syndication.axd");
            reader.MoveToContent();
            // The feed is read as RSS: channel elements under the root and item elements under
            // each channel. Every item needs pubDate, guid, title, category, description and link
            // children, because Element returns null for a missing child and reading .Value on it
            // then throws.
            var items = XElement.Load(reader);
            var channels = items.Elements("channel");
            if (channels != null)
            {
                foreach (var channel in channels)
                {
                    var rss_items = channel.Elements("item");

                    foreach (var item in rss_items)
                    {
                        DateTime item_date = DateTime.MinValue;
                        // If pubDate does not parse, TryParse leaves item_date at
                        // DateTime.MinValue.
                        DateTime.TryParse(item.Element("pubDate").Value, out item_date);

                        string inId = item.Element("guid").Value;

                        // Keeps the text after the first '=', so "p?id=42" gives "42"; with no '='
                        // IndexOf returns -1, nothing is removed and the whole guid becomes the
                        // ID.
                        string ID_Par = inId.Remove(0, inId.IndexOf("=") + 1);

                        // Unlike the DataSet-based methods, Content is stored without the styled
                        // wrapper and no ShortDescription is set.
                        posts.Add(new Post()
                        {
                            DateModified = item_date,
                            Title = item.Element("title").Value,
                            Category = item.Element("category").Value,
                            Content = item.Element("description").Value,
                            ID = ID_Par,
                            Type = PostType.Any,
                            Url = item.Element("link").Value
                        });
                    }
                }
            }
            return posts.ToArray();
        }

        public static Post[] GetLatestPosts(int count, IWebProxy proxy)
        {
            List<Post> posts = new List<Post>();
            // count is passed on to the importer, and rows are used in the table's own order, with
            // no sort here as there is in GetPosts.
            DataSet data = new BlogImporter() { Proxy = proxy }.GetLatestPosts(count);
            if (data != null && data.Tables.Count > 0)
            {
                DataTable table = data.Tables[0];
                if (table.Rows.Count > 0)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        string description = string.Empty;
                        try
                        {
                            var desc_xml = "<div>" + row["Content"].ToString() + "</div>";
                            var xml = XElement.Parse(desc_xml);
                            // Same 200-character preview rule as GetPosts, but built with
                            // VELVENEX_InnerText instead of XElement.Value.
                            description = xml.VELVENEX_InnerText();
                            if (description.Length > 200)
                            {
                                description = description.Substring(0, 200) + "...";
                            }
                        }
                        catch { }

                        // Type is PostType.Any for every post here, whatever category the row came
                        // from.
                        posts.Add(new Post()
                        {
                            DateModified = Convert.ToDateTime(row["DateModified"]),
                            Title = row["Title"].ToString(),
                            Content = "<div style=\"color:#555; font-family:Verdana,Helvetica,Sans-serif; font-size:12px;\">" + row["Content"].ToString() + "</div>",
                            ID = row["ID"].ToString(),
                            Type = PostType.Any,
                            ShortDescription = description
                        });
                    }
                }
            }

            return posts.ToArray();
        }
    }
}
