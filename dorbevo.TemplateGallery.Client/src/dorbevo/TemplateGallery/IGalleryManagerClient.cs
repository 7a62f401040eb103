#region Using Directives

using System.ServiceModel;
using System.ServiceModel.Channels;
using dorbevo.TemplateGallery.ObjectModel;
using dorbevo.TemplateGallery.ObjectModel.EF;
using dorbevo.TemplateGallery.Serialization;

#endregion

namespace dorbevo.TemplateGallery {
}
