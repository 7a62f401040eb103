using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using File = System.IO.File;
using System.Runtime.Serialization;
using System.Xml;
using dorbevo.TemplateGallery.ObjectModel.EF;
using dorbevo.TemplateGallery.Util;

namespace GalleryCache
{
    partial class GalleryModel
    {
        const String DataModelFile = "Gallery.xml";

        #region singleton
        protected static GalleryModel SingletonInstance;

        protected GalleryModel()
        {
            // Load raises DataModelChanged during construction, before any listener can have
            // subscribed through Instance.
            this.Load();
        }

        internal static GalleryModel Instance
        {
            get
            {
                // Not guarded by a lock, so first access from two threads at once can build two
                // instances.
                if (SingletonInstance == null) return SingletonInstance = new GalleryModel();
                else return SingletonInstance;
            }
        }
        #endregion

        /// <summary>
        /// event indicating that the datamodel changed.
        /// This can also indicate that the templates are out of sync and 
        /// need to be rechecked. For example because details are missing for certain 
        /// templates. i.e. That the data model has been updated in Cache.
        /// </summary>
        internal event Action DataModelChanged;

        /// <summary>
        /// Stores the path to all the data files in the local application data folder
        /// </summary>
        protected String StorageFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\DorbevoGallery\\";

        /// <summary>
        /// Holds all uncompressed binary data (mainly image data and template files) successfully read from disk
        /// </summary>
        protected Dictionary<Guid, byte[]> ZipCache = new Dictionary<Guid, byte[]>();

        /// <summary>
        /// Raises the DataModelChanged Event
        /// </summary>
        private void RaiseDataModelChanged()
        {
            // Checked for null because the event has no handlers until someone subscribes.
            if(DataModelChanged != null)
                DataModelChanged();
        }

        /// <summary>
        /// The object model
        /// </summary>
        internal Gallery Model { get; private set; }

        /// <summary>
        /// Checks the service interface for gallery updates and merges
        /// them into the object model.
        /// </summary>
        internal void SyncWithServer()
        {
            //retrieves the updates from the server and merges them into the model
            var clone = GalleryManagerService.Instance.Client.GetUpdates(Model.LastUpdated);
            // Merge must come before the deletion query, because the id list sent to GetDeletions
            // is built from the merged model and should include templates that just arrived.
            ObjectModelHelper.MergeObjectModels(Model, clone, StorageFolder);

            // removes all cached uncompressed data (templates, images etc...)
            ZipCache.Clear();

            //gets list of templates that have been deleted on the server
            //and removes the data from the model and deletes the binary data
            //associated with them
            var deleted = GalleryManagerService.Instance.Client.GetDeletions(Model.Users.SelectMany(u => u.Templates.Select(t => t.Id)).ToList());
            // Deletion runs after ZipCache was cleared, so no unpacked bytes of a removed template
            // stay in memory.
            ObjectModelHelper.DeleteTemplates(Model, StorageFolder, deleted);

            // saves the updated gallery to disk
            SaveDataModel();

            // and raises the DataModelChanged event.
            RaiseDataModelChanged();
        }

        internal void Load()
        {
            // Model is only replaced when both the folder and the catalogue file exist; otherwise
            // a fresh gallery with LastUpdated at DateTime.MinValue is built, so the next sync
            // asks the server for everything.
            if (Directory.Exists(StorageFolder) && File.Exists(StorageFolder + DataModelFile))
            {
                // int.MaxValue lifts the object graph size limit, and preserving object references
                // keeps shared user and template objects as single instances when the file is read
                // back.
                var gallerySerializer = new DataContractSerializer(typeof(Gallery), null, int.MaxValue, false, true, null);

                using(var stream = File.OpenRead(StorageFolder + DataModelFile))
                    Model = gallerySerializer.ReadObject(stream) as Gallery;

                FileInfo info = new FileInfo(StorageFolder + DataModelFile);
                LastWriteTime = info.LastWriteTime;

            }
            // we hard-code the place holder for since these values never change
            else 
                Model = new Gallery() 
                { 
                    Name = ObjectModelHelper.DorbevoGalleryName, 
                    Id = ObjectModelHelper.DorbevoGalleryId,
                    Location = ObjectModelHelper.DorbevoGalleryUrl,
                    // set to minimum value so that it will get replaced
                    LastUpdated = DateTime.MinValue
                };
            RaiseDataModelChanged();
        }

        private void SaveDataModel()
        {
            if (!Directory.Exists(StorageFolder))
                Directory.CreateDirectory(StorageFolder);
            // Uses the same settings as Load so that a file written here can be read back with
            // identical reference handling and size limit.
            var gallerySerializer = new DataContractSerializer(typeof(Gallery), null, int.MaxValue, false, true, null);
            using (var writer = XmlWriter.Create(StorageFolder + DataModelFile, new XmlWriterSettings 
                { CloseOutput = true, Encoding = UTF8Encoding.UTF8, Indent = true }))
                gallerySerializer.WriteObject(writer, Model);
            // Records the save time itself rather than re-reading the file's timestamp, so
            // LastWriteTime reflects this process's own write.
            LastWriteTime = DateTime.Now;
        }

        /// <summary>
        /// Gets the zipped binary data associated with a particular id, as stored on disk. This data is usually image data or template xaml code. 
        /// </summary>
        /// <param name="id">The id of the binary associated with a template</param>
        /// <returns>The binary data.</returns>
        internal byte[] LoadZipBytes(Guid id)
        {
            byte[] buffer = null;
            // The "N" format gives 32 hex digits without dashes, the same naming used by
            // GetUnzippedBytes and SaveZippedData.
            var file = StorageFolder + id.ToString("N") + ".bin";
            if (File.Exists(file))
                buffer = File.ReadAllBytes(file);
            // Returns null when no file exists for the id; the bytes are still compressed.
            return buffer;
        }

        /// <summary>
        /// Gets uncompressed binary data associated with a particular name and id. This data is usually image data or template xaml code.
        /// Caches the result for future requests.
        /// </summary>
        /// <param name="id">The id of the binary associated with a template</param>
        /// <returns>The binary data.</returns>
        internal byte[] GetUnzippedBytes(Guid id)
        {
            byte[] buffer = null;
            var file = StorageFolder + id.ToString("N") + ".bin";
            if (File.Exists(file))
            {
                // The file check comes first, so data whose .bin file was deleted is never served
                // from memory even if still cached.
                if (!ZipCache.TryGetValue(id, out buffer))
                    // Cache the data in memory for future accesses (images are fetched in this way)
                    ZipCache[id] = buffer = CompressionUtils.Unzip(File.ReadAllBytes(file));
            }
            return buffer;
        }

        internal string GetTemplateText(Guid id)
        {
            byte[] templateData = GetUnzippedBytes(id);
            // Null means no stored data for this id; callers get null instead of an empty string.
            if (templateData == null) return null;
            return Encoding.UTF8.GetString(templateData);
            
        }

        /// <summary>
        /// Stores the ZIPped binary data associated with a particular name and id. This data is usually image data or template xaml code. The method will update the cache file and store the unzipped data
        /// in memory, where it can be retrieved via Get.
        /// </summary>
        /// <param name="zippedData">The ZIPped binary data to be unzipped and saved and stored in the cache.</param>
        internal void SaveZippedData(ZippedData zippedData, bool withBroadcast = true)
        {
            // Null or empty data is ignored, so neither the disk file nor the memory cache is
            // overwritten with nothing.
            if (zippedData == null || zippedData.Data.Length == 0) return;

            //store zipped version to disk
            var id = zippedData.Id;
            var file = StorageFolder + id.ToString("N") + ".bin";
            // Writes into StorageFolder without creating it; SaveDataModel is the place that
            // creates the folder.
            File.WriteAllBytes(file, zippedData.Data);

            // store uncompressed data in memory for faster access
            ZipCache[zippedData.Id] = CompressionUtils.Unzip(zippedData.Data);
        }
    }
}
