/*
 * UseCasesDocData passes its service provider and editor factory id to UseCasesDocDataBase and
 * adds nothing else.
 */
namespace dorbevo.Modelling.UseCases
{

	/// <summary>
	/// UseCasesDocData class.
	/// </summary>
	internal class UseCasesDocData : UseCasesDocDataBase
	{
		#region Constructors
		public UseCasesDocData(global::System.IServiceProvider serviceProvider, global::System.Guid editorFactoryId)
			:
			base(serviceProvider, editorFactoryId)
		{
		}
		#endregion
	}
}
