/*
 * These are the WCF service contracts for the template gallery: user validation, template
 * submission, incremental update and deletion sync, zipped file download, and custom template
 * requests. IGalleryManagerClient extends the base contract with a Begin/End pair for
 * GetFileContent. Its Action and ReplyAction strings name the base contract's GetFileContent
 * operation, so both forms use the same wire operation. It also adds a callback-based
 * GetFileContentAsync.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using dorbevo.TemplateGallery.ObjectModel;
using dorbevo.TemplateGallery.ObjectModel.EF;
using dorbevo.TemplateGallery.Serialization;

#endregion

namespace dorbevo.TemplateGallery {
	[ServiceContract]
	[CyclicReferencesAware( true )]
	public interface IGalleryManager {
		#region Membership

		[OperationContract]
		string ValidateUser( string login, string passwordEncrypted );
		
		#endregion

		[OperationContract]
		void SubmitTemplate( Template template, string passwordEncrypted );

		[OperationContract]
		Gallery GetUpdates( DateTime lastUpdate );

		[OperationContract]
		List<Guid> GetDeletions( List<Guid> localTemplateIds );

		[OperationContract]
		ZippedData GetFileContent( Guid fileId );

		[OperationContract]
		Boolean RequestCustomTemplate( string name, string email, string description, string templateLanguage, string vsVersion, string inputFileName, string outputFileName, byte[] sampleInputFile, byte[] sampleOutputFile );
	}

	[ServiceContract]
	[CyclicReferencesAware( true )]
	public interface IGalleryManagerClient : IGalleryManager {

		#region Asynchronous pattern methods

		[OperationContract( AsyncPattern = true, Action = "http://tempuri.org/IGalleryManager/GetFileContent", ReplyAction = "http://tempuri.org/IGalleryManager/GetFileContentResponse" )]
		IAsyncResult BeginGetFileContent( Guid fileId, AsyncCallback callback, object asyncState );
		/// <summary>
		/// Under the WCF asynchronous pattern, only the Begin method carries the OperationContract.
		/// The End method completes the IAsyncResult that Begin returned and yields its data.
		/// </summary>
		ZippedData EndGetFileContent( IAsyncResult result );

		#endregion

		#region Asynchronous methods

		/// <summary>
		/// This method carries no OperationContract, so it is not a service operation. Callers
		/// receive the ZippedData through the supplied handler.
		/// </summary>
		void GetFileContentAsync( Guid fileId, Action<ZippedData> completedHandler );

		#endregion
	}
}
