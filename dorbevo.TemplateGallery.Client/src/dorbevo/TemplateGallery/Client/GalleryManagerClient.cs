/*
 * Client proxy that forwards each gallery operation to a remote service through the channel that
 * ClientBase builds from the given binding and endpoint address. Most methods are one-line
 * synchronous pass-throughs with no catch, so faults and timeouts surface from the channel call
 * itself. File content can also be fetched asynchronously: GetFileContentAsync hands InvokeAsync a
 * begin step, an end step and a completion callback. The begin step unpacks the Guid from the
 * argument array, the end step packs the ZippedData into a one-slot array, and the callback reads
 * slot 0 back and passes it to the caller's handler.
 */
namespace dorbevo.TemplateGallery.Client
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using dorbevo.TemplateGallery.ObjectModel.EF;

    public class GalleryManagerClient : ClientBase<IGalleryManagerClient>, IGalleryManager, IGalleryManagerClient
    {

        public GalleryManagerClient(Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public string ValidateUser(string login, string passwordEncrypted)
        {
            return base.Channel.ValidateUser(login, passwordEncrypted);
        }

        public void SubmitTemplate(Template template, string passwordEncrypted)
        {
            base.Channel.SubmitTemplate(template, passwordEncrypted);
        }

        public Gallery GetUpdates(DateTime lastUpdate)
        {
            return base.Channel.GetUpdates(lastUpdate);
        }

        public List<Guid> GetDeletions(List<Guid> localTemplateIds)
        {
            return base.Channel.GetDeletions(localTemplateIds);
        }

        public ZippedData GetFileContent(Guid fileId)
        {
            return base.Channel.GetFileContent(fileId);
        }
        
        
        /// <summary>
        /// The handler receives only the result. When the completed arguments carry no Results
        /// array it receives null, and no error object is passed on to it.
        /// </summary>
        public void GetFileContentAsync(Guid fileId, Action<ZippedData> completedHandler)
        {
            InvokeAsync(new BeginOperationDelegate(this.OnBeginGetMessage), new object[] { fileId }, new EndOperationDelegate(this.OnEndGetMessage), delegate(object state)
            {
                var e = (InvokeAsyncCompletedEventArgs) state;
                // The as cast also yields null if slot 0 does not hold a ZippedData.
                var result = e.Results == null ? null : e.Results[0] as ZippedData;

                completedHandler(result);
            }, null);
        }

        private IAsyncResult OnBeginGetMessage(object[] inValues, AsyncCallback callback, object asyncState)
        {
            // Slot 0 holds the Guid that GetFileContentAsync placed in the argument array.
            Guid fileId = ((Guid)(inValues[0]));
            return this.BeginGetFileContent(fileId, callback, asyncState);
        }
        
        private object[] OnEndGetMessage(IAsyncResult result)
        {
            // One slot is enough because the completion callback reads only Results[0].
            object[] outValues = new object[1];
            ZippedData retVal = this.EndGetFileContent(result);
            outValues[0] = retVal;
            return outValues;
        }
        
        public IAsyncResult BeginGetFileContent(System.Guid fileId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetFileContent(fileId, callback, asyncState);
        }
        
        public ZippedData EndGetFileContent(System.IAsyncResult result)
        {
            return base.Channel.EndGetFileContent(result);
        }

        public bool RequestCustomTemplate(string name, string email, string description, string templateLanguage, string vsVersion, string inputFileName, string outputFileName, byte[] sampleInputFile, byte[] sampleOutputFile)
        {
            return base.Channel.RequestCustomTemplate(name, email, description, templateLanguage, vsVersion, inputFileName, outputFileName, sampleInputFile, sampleOutputFile);
        }
    }
}
