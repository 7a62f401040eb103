/*
 * Gives the command-extension registrar its fixed settings: the command set GUID, the first
 * command id and the metadata filter that selects which extensions load.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Shell.ExtensionEnablement;

namespace dorbevo.Modelling.ActivityDiagram.ExtensionEnablement
{
#pragma warning disable 1591
	internal abstract class ActivityCommandExtensionRegistrarBase : CommandExtensionRegistrar
	{
		private readonly Guid commandSetGuid = new Guid("ead20f1a-bc1b-4b07-8274-abf65a91815d");

		protected override Guid CommandSetGuid
		{
			get
			{
				return this.commandSetGuid;
			}
		}

		protected override int CommandExtensionDefaultStartId
		{
			get
			{
				// This default start id is above the document command ids 0x0001 to 0x0300 and
				// below the menu ids from 0x10000 in Constants.
				return 0x4000;
			}
		}

		protected override string MetadataFilter
		{
			get
			{
				// Only extensions whose metadata carries the key ActivityCommandExtensionAttribute
				// publishes are loaded for this designer.
				return ActivityExtensionFilter.MefMetadataFilter;
			}
		}
	}

	internal class ActivityCommandExtensionRegistrar : ActivityCommandExtensionRegistrarBase
	{
	}
#pragma warning restore
}
