/*
 * WCF service contract for the template gallery. It validates a user, submits a template with a
 * password, returns a Gallery for a given last-update time, and returns one file's ZippedData by
 * Guid.
 */
using System.ServiceModel;
using dorbevo.TemplateGallery.ObjectModel.EF;
using dorbevo.TemplateGallery.Serialization;

namespace dorbevo.TemplateGallery
{
	[CyclicReferencesAware(true)]
	[ServiceContract]
	public interface IGalleryManager
	{
		[OperationContract]
		string ValidateUser(string login, string passwordEncrypted);

		[OperationContract]
		void SubmitTemplate(Template template, string passwordEncrypted);

		[OperationContract]
		Gallery GetUpdates(System.DateTime lastUpdate);

		[OperationContract]
		ZippedData GetFileContent(System.Guid fileId);

	}
}
