// Stand-in for the template gallery's server (the WCF service behind IGalleryManager), which is not
// part of the project: users, templates, categories and files are kept in memory, one object per Id,
// with both ends of each relation paired as dorbevo.TemplateGallery's EF model pairs them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using dorbevo.TemplateGallery;
using dorbevo.TemplateGallery.ObjectModel.EF;

namespace GalleryServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class GalleryService : IGalleryManager
    {
        private readonly object gate = new object();
        private readonly Dictionary<string, User> users = new Dictionary<string, User>();
        private readonly Dictionary<string, string> passwords = new Dictionary<string, string>();
        // Each submitted template, linked to the stored users, categories and templates, and when it arrived.
        private readonly Dictionary<Guid, Tuple<Template, DateTime>> templates = new Dictionary<Guid, Tuple<Template, DateTime>>();
        private readonly Dictionary<Guid, Category> categories = new Dictionary<Guid, Category>();
        private readonly Dictionary<Guid, ZippedData> files = new Dictionary<Guid, ZippedData>();

        public Guid GalleryId = Guid.NewGuid();
        public readonly List<object[]> Requests = new List<object[]>();

        public Guid AddUser(string login, string passwordEncrypted, string fullName)
        {
            lock (gate)
            {
                var user = new User { Id = Guid.NewGuid(), Login = login, FullName = fullName };
                users[login] = user;
                passwords[login] = passwordEncrypted;
                return user.Id;
            }
        }

        public void DeleteTemplate(Guid id)
        {
            lock (gate)
            {
                Unlink(templates[id].Item1);
                templates.Remove(id);
            }
        }

        // Takes a stored template out of its author, its category and its include relations.
        private static void Unlink(Template template)
        {
            template.Author.Templates.Remove(template);
            template.Category.Templates.Remove(template);
            foreach (var include in template.Includes) include.UsedBy.Remove(template);
            foreach (var usingTemplate in template.UsedBy) usingTemplate.Includes.Remove(template);
        }

        // The stored category of a sent one, stored with its parents on first sight and paired with them.
        private Category Store(Category sent, User author)
        {
            Category stored;
            if (!categories.TryGetValue(sent.Id, out stored))
            {
                categories[sent.Id] = stored = new Category { Id = sent.Id, Name = sent.Name, Creator = author };
                author.CreatedCategories.Add(stored);
                if (sent.ParentCategory != null)
                {
                    stored.ParentCategory = Store(sent.ParentCategory, author);
                    stored.ParentCategory.SubCategories.Add(stored);
                }
            }
            return stored;
        }

        public string ValidateUser(string login, string passwordEncrypted)
        {
            lock (gate)
            {
                string stored;
                if (login == null || !passwords.TryGetValue(login, out stored) || stored != passwordEncrypted)
                    throw new FaultException("Unknown user or wrong password.");
                return users[login].Id.ToString();
            }
        }

        public void SubmitTemplate(Template template, string passwordEncrypted)
        {
            lock (gate)
            {
                if (template.Author == null || ValidateUser(template.Author.Login, passwordEncrypted) != template.Author.Id.ToString())
                    throw new FaultException("The template's author is not the signed-in user.");
                foreach (var file in template.Files.Where(f => f.ZippedData != null))
                {
                    files[file.Id] = new ZippedData { Id = file.Id, Data = file.ZippedData.Data };
                    file.ZippedData = null;
                }
                // An edited template replaces the stored one and keeps the templates that include it.
                Tuple<Template, DateTime> old;
                if (templates.TryGetValue(template.Id, out old))
                {
                    Unlink(old.Item1);
                    foreach (var usingTemplate in old.Item1.UsedBy) { usingTemplate.Includes.Add(template); template.UsedBy.Add(usingTemplate); }
                }
                template.Author = users[template.Author.Login];
                template.Author.Templates.Add(template);
                template.Category = Store(template.Category, template.Author);
                template.Category.Templates.Add(template);
                // Includes arrive as bare objects carrying only the Id.
                foreach (var include in template.Includes.ToList())
                {
                    template.Includes.Remove(include);
                    template.Includes.Add(templates[include.Id].Item1);
                    templates[include.Id].Item1.UsedBy.Add(template);
                }
                templates[template.Id] = Tuple.Create(template, DateTime.UtcNow);
            }
        }

        public Gallery GetUpdates(DateTime lastUpdate)
        {
            lock (gate)
            {
                var gallery = new Gallery { Id = GalleryId, Name = "Gallery", LastUpdated = DateTime.UtcNow };
                // The stored objects are one connected graph, so a change sends every user with all it holds.
                if (templates.Values.Any(t => t.Item2 > lastUpdate.ToUniversalTime()))
                    foreach (var user in users.Values)
                    {
                        user.Gallery = gallery;
                        gallery.Users.Add(user);
                    }
                return gallery;
            }
        }

        public List<Guid> GetDeletions(List<Guid> localTemplateIds)
        {
            lock (gate) return localTemplateIds.Where(id => !templates.ContainsKey(id)).ToList();
        }

        public ZippedData GetFileContent(Guid fileId)
        {
            ZippedData data;
            lock (gate) return files.TryGetValue(fileId, out data) ? data : null;
        }

        public bool RequestCustomTemplate(string name, string email, string description, string templateLanguage, string vsVersion, string inputFileName, string outputFileName, byte[] sampleInputFile, byte[] sampleOutputFile)
        {
            lock (gate) Requests.Add(new object[] { name, email, description, templateLanguage, vsVersion, inputFileName, outputFileName, sampleInputFile, sampleOutputFile });
            return true;
        }
    }
}
