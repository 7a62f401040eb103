namespace dorbevo.T4Editor.VSPackage
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using EnvDTE;
    using Microsoft.VisualStudio;
    using Microsoft.VisualStudio.Shell.Interop;
    using Support;

    /// <summary>
    /// The template options the Properties window shows for a template project item.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITemplateExtender
    {
        bool TransformOnBuild { get; set; }

        bool FormatOutput { get; set; }

        List<ParameterStorage> Parameters { get; set; }
    }

    /// <summary>
    /// Gives every template project item a <see cref="TemplateExtender"/> in the Properties window.
    /// </summary>
    [ComVisible(true)]
    public class t4ExtenderProvider : IExtenderProvider
    {
        public bool CanExtend(string ExtenderCATID, string ExtenderName, object ExtendeeObject)
        {
            IVsHierarchy hierarchy;
            uint itemId;
            string name;
            // Only items reached through a browse object with a hierarchy and a canonical name can
            // be extended.
            if (!TryGetItem(ExtendeeObject, out hierarchy, out itemId) || hierarchy.GetCanonicalName(itemId, out name) != VSConstants.S_OK || name == null)
                return false;
            // Lowercased so the extension match ignores case.
            name = name.ToLower();
            return name.EndsWith(StringResolver.ResolveString(24752)) || name.EndsWith(StringResolver.ResolveString(24757));
        }

        public object GetExtender(string ExtenderCATID, string ExtenderName, object ExtendeeObject, IExtenderSite ExtenderSite, int Cookie)
        {
            IVsHierarchy hierarchy;
            uint itemId;
            // CanExtend is checked again, so a direct call for an unsupported item gets null.
            if (!CanExtend(ExtenderCATID, ExtenderName, ExtendeeObject) || !TryGetItem(ExtendeeObject, out hierarchy, out itemId))
                return null;
            var extender = new TemplateExtender();
            extender.Init(hierarchy, Cookie, ExtenderSite, itemId);
            return extender;
        }

        private static bool TryGetItem(object extendee, out IVsHierarchy hierarchy, out uint itemId)
        {
            // The outs are set first so they hold defined values when false is returned.
            hierarchy = null;
            itemId = 0;
            var browseObject = extendee as IVsBrowseObject;
            // Success needs both S_OK and a non-null hierarchy.
            return browseObject != null && browseObject.GetProjectItem(out hierarchy, out itemId) == VSConstants.S_OK && hierarchy != null;
        }
    }
}
