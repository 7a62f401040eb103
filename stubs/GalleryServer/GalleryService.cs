// Stand-in for the template gallery's server (the WCF service behind IGalleryManager), which is not
// part of the project: users, templates, categories and files are kept in memory.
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
        // Each submitted template with its author and category chain, as sent, and when it arrived.
        private readonly Dictionary<Guid, Tuple<Template, DateTime>> templates = new Dictionary<Guid, Tuple<Template, DateTime>>();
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
            lock (gate) templates.Remove(id);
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
                template.Author.FullName = users[template.Author.Login].FullName;
                foreach (var file in template.Files.Where(f => f.ZippedData != null))
                {
                    files[file.Id] = new ZippedData { Id = file.Id, Data = file.ZippedData.Data };
                    file.ZippedData = null;
                }
                templates[template.Id] = Tuple.Create(template, DateTime.UtcNow);
            }
        }

        public Gallery GetUpdates(DateTime lastUpdate)
        {
            lock (gate)
            {
                var gallery = new Gallery { Id = GalleryId, Name = "Gallery", LastUpdated = DateTime.UtcNow };
                foreach (var entry in templates.Values.Where(t => t.Item2 > lastUpdate.ToUniversalTime()))
                {
                    entry.Item1.Author.Gallery = gallery;
                    gallery.Users.Add(entry.Item1.Author);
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
