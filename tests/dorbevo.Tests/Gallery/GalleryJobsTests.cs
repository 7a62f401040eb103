using System;
using System.IO;
using System.Linq;
using System.Threading;
using dorbevo.TemplateGallery.ObjectModel.EF;
using dorbevo.TemplateGallery.Util;
using GalleryCache;
using GalleryServer;
using Xunit;
using File = dorbevo.TemplateGallery.ObjectModel.EF.File;

namespace dorbevo.Tests.Gallery
{
    // Starts the stand-in gallery service on 127.0.0.1 and points the client and its local cache at it.
    public class GalleryFixture : IDisposable
    {
        public readonly GalleryHost Host = new GalleryHost();
        public readonly Guid UserId;
        /// <summary>
        /// Each fixture gets its own temp folder named from a fresh Guid, so no two runs share
        /// cache files; Dispose deletes it recursively.
        /// </summary>
        public readonly string CacheRoot = Path.Combine(Path.GetTempPath(), "dorbevo-gallery-" + Guid.NewGuid().ToString("N"));

        public GalleryFixture()
        {
            UserId = Host.Service.AddUser("ann", "ann-pwd", "Ann Author");
            // The client reads its URL and the cache its data folder from these variables, so both
            // are set before any test in the collection runs.
            Environment.SetEnvironmentVariable("DORBEVO_GALLERY_URL", Host.Url);
            Directory.CreateDirectory(CacheRoot);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(CacheRoot, "share"));
        }

        public void Dispose()
        {
            Host.Dispose();
            Directory.Delete(CacheRoot, true);
        }
    }

    /// <summary>
    /// One collection shares one fixture. Every test here therefore uses the same host, user and
    /// cache, and xUnit runs them one after another. Templates from other tests stay in the cache,
    /// so tests look things up by Id or by name.
    /// </summary>
    [CollectionDefinition("Gallery")]
    public class GalleryCollection : ICollectionFixture<GalleryFixture> { }

    [Collection("Gallery")]
    public class GalleryJobsTests
    {
        private readonly GalleryFixture fixture;

        public GalleryJobsTests(GalleryFixture fixture)
        {
            this.fixture = fixture;
        }

        // Builds a template the way winNewTemplate.SubmitTemplate does and hands it to the stand-in in
        // process: Mono's WCF client does not carry SubmitTemplate's cyclic graph (see README).
        // An edit keeps the template's and its categories' Ids; an include is sent as a bare Id.
        private Template Submit(string name, string text, Template include = null, Template edited = null)
        {
            var author = new User { Id = fixture.UserId, Login = "ann" };
            // An edit reuses the template's Id and bumps Version from "1" to "2", so the server
            // sees an update rather than a second template.
            var template = new Template { Id = edited?.Id ?? Guid.NewGuid(), Created = DateTime.Now, Name = name, InputFileType = "xml", Version = edited == null ? "1" : "2", Description = new byte[0], Author = author };
            var file = new File { Id = Guid.NewGuid(), FileName = name + ".tt", Info = "info", LastUpdated = DateTime.Now, Template = template, TemplateRelation = TemplateRelationType.Template.ToString() };
            // The zipped data takes its File's Id.
            file.ZippedData = new ZippedData { Id = file.Id, Data = CompressionUtils.Zip(text), File = file };
            template.Files.Add(file);
            author.Templates.Add(template);
            // On an edit, both category Ids are reused. This needs edited.Category and its
            // ParentCategory to be set, as they are on anything this method returned.
            var root = new Category { Id = edited?.Category.ParentCategory.Id ?? Guid.NewGuid(), Name = "Root " + name, Creator = author };
            var leaf = new Category { Id = edited?.Category.Id ?? Guid.NewGuid(), Name = "Leaf " + name, Creator = author, ParentCategory = root };
            author.CreatedCategories.Add(leaf);
            author.CreatedCategories.Add(root);
            template.Category = leaf;
            leaf.Templates.Add(template);
            if (include != null)
                template.Includes.Add(new Template { Id = include.Id });
            fixture.Host.Service.SubmitTemplate(template, "ann-pwd");
            return template;
        }

        private static Template Cached(Guid id)
        {
            // Returns null once the template is gone from the cache, and throws if the cache holds
            // two templates with this Id.
            return GalleryModel.Instance.Model.Users.SelectMany(u => u.Templates).SingleOrDefault(t => t.Id == id);
        }

        [Fact]
        public void SyncWithServer_ShowsSubCategoriesIncludesAndEditedTemplates()
        {
            var include = Submit("Include", "include");
            var user = Submit("User", "user", include);
            // Syncing between the two submits makes the second sync meet an edit of an already
            // cached template.
            GalleryModel.Instance.SyncWithServer();
            Submit("User", "user 2", include, user);
            GalleryModel.Instance.SyncWithServer();

            var template = Cached(user.Id);
            // The root is found by name because the shared cache also holds other tests'
            // categories.
            var root = GalleryModel.Instance.Model.Users.SelectMany(u => u.CreatedCategories).Single(c => c.ParentCategory == null && c.Name == "Root User");
            Assert.Same(template, root.SubCategories.Single().Templates.Single());
            Assert.Equal("2", template.Version);
            Assert.Same(Cached(include.Id), template.Includes.Single());
            Assert.Same(template, Cached(include.Id).UsedBy.Single());
        }

        [Fact]
        public void SyncWithServer_MergesUpdatesAndDropsDeletedTemplates()
        {
            var kept = Submit("Kept", "kept");
            var gone = Submit("Gone", "gone");
            GalleryModel.Instance.SyncWithServer();
            Assert.NotNull(Cached(kept.Id));
            Assert.NotNull(Cached(gone.Id));
            // After a sync this author must appear as one cached user, not once per template.
            Assert.Single(GalleryModel.Instance.Model.Users, u => u.Id == fixture.UserId);
            var goneFile = gone.TemplateFile.Id;
            // The file is fetched into the cache first, so the later null check shows that
            // deleting the template also drops its cached data.
            GalleryModel.Instance.SaveZippedData(GalleryManagerService.Instance.Client.GetFileContent(goneFile), true);

            fixture.Host.Service.DeleteTemplate(gone.Id);
            GalleryModel.Instance.SyncWithServer();
            Assert.NotNull(Cached(kept.Id));
            Assert.Null(Cached(gone.Id));
            Assert.Null(GalleryModel.Instance.GetUnzippedBytes(goneFile));
            var categories = GalleryModel.Instance.Model.Users.SelectMany(u => u.CreatedCategories).Select(c => c.Name).ToList();
            Assert.Contains("Leaf Kept", categories);
            Assert.DoesNotContain("Leaf Gone", categories);
            Assert.DoesNotContain("Root Gone", categories);
        }

        [Fact]
        public void DeleteTemplates_RemovesACategoryAndItsParentThatBothBecomeEmpty()
        {
            var author = new User { Id = Guid.NewGuid(), Login = "bob" };
            var root = new Category { Id = Guid.NewGuid(), Name = "Root", Creator = author };
            var leaf = new Category { Id = Guid.NewGuid(), Name = "Leaf", Creator = author, ParentCategory = root };
            root.SubCategories.Add(leaf);
            // Each category holds one template, so the root becomes empty only once both its own
            // template and its subcategory are gone.
            foreach (var category in new[] { leaf, root })
            {
                var template = new Template { Id = Guid.NewGuid(), Author = author, Category = category };
                category.Templates.Add(template);
                author.Templates.Add(template);
                author.CreatedCategories.Add(category);
            }
            var gallery = new dorbevo.TemplateGallery.ObjectModel.EF.Gallery();
            gallery.Users.Add(author);

            ObjectModelHelper.DeleteTemplates(gallery, fixture.CacheRoot, author.Templates.Select(t => t.Id).ToList());

            Assert.Empty(author.Templates);
            Assert.Empty(author.CreatedCategories);
        }

        [Fact]
        public void Cache_IsWrittenToDiskAndReadBack()
        {
            var sent = Submit("OnDisk", "disk");
            GalleryModel.Instance.SyncWithServer();
            // Kept so we can check that Load reads back the same LastUpdated from disk.
            var lastUpdated = GalleryModel.Instance.Model.LastUpdated;

            GalleryModel.Instance.Load();

            var template = Cached(sent.Id);
            Assert.Equal(lastUpdated, GalleryModel.Instance.Model.LastUpdated);
            // Assert.Same checks that the reloaded graph links its back references to the same
            // objects.
            Assert.Same(template, template.Category.Templates.Single());
            Assert.Same(template.Author, template.Category.Creator);
        }

        [Fact]
        public void GetFileContent_FetchesATemplateFileIntoTheCache()
        {
            var sent = Submit("Fetched", "fetched text");
            GalleryModel.Instance.SyncWithServer();
            var fileId = Cached(sent.Id).TemplateFile.Id;

            GalleryModel.Instance.SaveZippedData(GalleryManagerService.Instance.Client.GetFileContent(fileId), true);

            Assert.Equal("fetched text", GalleryModel.Instance.GetTemplateText(fileId));
        }

        [Fact]
        public void GetFileContentAsync_HandsTheFileToTheHandler()
        {
            var sent = Submit("Async", "async text");
            ZippedData received = null;
            using (var done = new ManualResetEventSlim())
            {
                // With no SynchronizationContext, the handler is not queued back to this thread,
                // which is blocked in Wait.
                SynchronizationContext.SetSynchronizationContext(null);
                GalleryManagerService.Instance.Client.GetFileContentAsync(sent.TemplateFile.Id, data => { received = data; done.Set(); });
                // The 30-second bound makes a lost callback fail the test instead of hanging it.
                Assert.True(done.Wait(TimeSpan.FromSeconds(30)));
            }
            Assert.Equal("async text", CompressionUtils.UnzipToString(received.Data));
        }

        [Fact]
        public void RequestCustomTemplate_IsAcceptedByTheGallery()
        {
            Assert.True(GalleryManagerService.Instance.Client.RequestCustomTemplate("Ann", "ann@example.org", "a template", "C#", "2013", "in.xml", "out.cs", new byte[] { 1 }, null));
            // Requests holds each call's arguments in order: index 0 is the name ("Ann") and index
            // 5 the input file ("in.xml").
            Assert.Contains(fixture.Host.Service.Requests, r => (string)r[0] == "Ann" && (string)r[5] == "in.xml");
        }
    }
}
