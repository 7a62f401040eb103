/*
 * Client-side contract that extends IGalleryManager with an asynchronous Begin/End pair for
 * GetFileContent, following the WCF async pattern. Its Action and ReplyAction name the
 * GetFileContent operation of IGalleryManager, so these messages match that operation.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization.Json;
using dorbevo.TemplateGallery.Serialization;
using System.ServiceModel.Description;
using dorbevo.TemplateGallery;
using dorbevo.TemplateGallery.ObjectModel.EF;


namespace dorbevo.TemplateGallery
{
	[CyclicReferencesAware(true)]
	[ServiceContract]
	public interface IGalleryManagerClient : IGalleryManager
	{
		[OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IGalleryManager/GetFileContent", ReplyAction = "http://tempuri.org/IGalleryManager/GetFileContentResponse")]
		IAsyncResult BeginGetFileContent(System.Guid fileId, AsyncCallback callback, object asyncState);
		/// <summary>
		/// Takes the IAsyncResult returned by BeginGetFileContent and gives back the downloaded
		/// ZippedData.
		/// </summary>
		ZippedData EndGetFileContent(IAsyncResult result);
		/// <summary>
		/// Has no OperationContract attribute, so it is not a service operation; the ZippedData is
		/// passed to completedHandler instead of being returned.
		/// </summary>
		void GetFileContentAsync(System.Guid fileId, Action<ZippedData> completedHandler);

	}
}
