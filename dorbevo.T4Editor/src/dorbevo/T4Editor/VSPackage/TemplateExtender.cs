/*
 * Exposes per-item settings of a template file as COM-visible properties that a property grid can
 * show and edit. Each value is stored as an item attribute in the project through
 * IVsBuildPropertyStorage. Init must run first to supply the hierarchy and item id; until then, or
 * when the hierarchy lacks that interface, getters return their defaults and setters do nothing.
 * Booleans are stored as their ToString text and the parameter list as XmlSerializer output. Every
 * accessor discards exceptions, and the finalizer reports deletion to the extender site using the
 * cookie from Init.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace dorbevo.T4Editor.VSPackage
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Runtime.InteropServices;
    using EnvDTE;
    using Microsoft.VisualStudio.Shell.Interop;

    [ComDefaultInterface(typeof(ITemplateExtender))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class TemplateExtender : ITemplateExtender
    {
        /// <summary>
        /// Cookie handed over by the extender site in Init; zero means none was given, and the
        /// finalizer then skips NotifyDelete.
        /// </summary>
        private int cookie;
        private IExtenderSite extenderSite;
        /// <summary>
        /// Project hierarchy that owns the item; each accessor casts it to IVsBuildPropertyStorage
        /// on every call rather than caching the cast.
        /// </summary>
        private IVsHierarchy hier;
        /// <summary>
        /// Id of the item within hier whose attributes are read and written.
        /// </summary>
        private uint itemId;

        /// <summary>
        /// Gets a value indicating whether [transform on build].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [transform on build]; otherwise, <c>false</c>.
        /// </value>
        [Category("dorbevo T4"), Browsable(true), Description("Set to true if you want this template transformed before each build (requires PRO Edition)."), DisplayName("Transform on Build"), ReadOnly(false), DefaultValue(false)]
        public bool TransformOnBuild
        {
            get
            {
                var result = false;

                try
                {
                    var value = Support.StringResolver.ResolveString(107);

                    // The pattern fails when hier is null or has no build property storage, so
                    // result stays false.
                    if (hier as IVsBuildPropertyStorage is { } buildPropertyStorage)
                    {
                        buildPropertyStorage.GetItemAttribute(itemId, Support.StringResolver.ResolveString(97755), out value);

                        // TryParse leaves result false when the attribute is missing or is not
                        // "True" or "False" in any letter case, so "yes" reads as false.
                        bool.TryParse(value, out result);
                    }
                }
                catch (Exception)
                {

                }

                return result;
            }

            set
            {
                try
                {
                    // value.ToString() writes "True" or "False", which the getter's TryParse reads
                    // back.
                    if (hier as IVsBuildPropertyStorage is { } buildPropertyStorage)
                        buildPropertyStorage.SetItemAttribute(itemId, Support.StringResolver.ResolveString(97755), value.ToString());
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [format output].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [format output]; otherwise, <c>false</c>.
        /// </value>
        [Category("dorbevo T4"), Browsable(true), Description("Set to true if you want the output files of this template auto formatted by " +
                                                               "Visual Studio after each generation (requires PRO Edition)."), DisplayName("Format " +
                                                                                                                                            "Output"), ReadOnly(false), DefaultValue(false)]
        public bool FormatOutput
        {
            get
            {
                var result = false;

                try
                {
                    var value = Support.StringResolver.ResolveString(107);

                    if (hier as IVsBuildPropertyStorage is { } buildPropertyStorage)
                    {
                        // Same pattern as TransformOnBuild, but under its own attribute name, so
                        // the two settings are stored separately.
                        buildPropertyStorage.GetItemAttribute(itemId, Support.StringResolver.ResolveString(97780), out value);

                        bool.TryParse(value, out result);
                    }
                }
                catch (Exception)
                {

                }

                return result;
            }

            set
            {
                try
                {
                    if (hier as IVsBuildPropertyStorage is { } buildPropertyStorage)
                        buildPropertyStorage.SetItemAttribute(itemId, Support.StringResolver.ResolveString(97780), value.ToString());
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        /// <value>
        /// The parameters.
        /// </value>
        [Category("dorbevo T4"), Browsable(true), Description("Set parameter values for dorbevo T4 debugging (requires PRO Edition). If a parameter type is string enclose " +
                                                               "the value with \" and a char with '."), ReadOnly(false), Editor(typeof(ParameterStorageCollectionEditor), typeof(UITypeEditor))]
        public List<ParameterStorage> Parameters
        {
            get
            {
                var storage = new List<ParameterStorage>();

                try
                {
                    var value = Support.StringResolver.ResolveString(107);

                    if (hier as IVsBuildPropertyStorage is { } buildPropertyStorage)
                    {
                        buildPropertyStorage.GetItemAttribute(itemId, Support.StringResolver.ResolveString(97797), out value);

                        // A blank or missing attribute keeps the new empty list, so callers get an
                        // empty list rather than an exception.
                        if (!string.IsNullOrWhiteSpace(value))
                        {
                            var serializer = new XmlSerializer(typeof(List<ParameterStorage>));
                            // The reader forbids DTDs and has no resolver, so the stored XML is
                            // parsed without external references.
                            var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                            // If parsing throws, the assignment never happens and the catch
                            // returns the empty list created above.
                            storage = serializer.Deserialize(XmlReader.Create(new StringReader(value), readerSettings)) as List<ParameterStorage>;
                        }
                    }
                }
                catch (Exception)
                {

                }

                return storage;
            }

            set
            {
                try
                {
                    if (hier as IVsBuildPropertyStorage is { } buildPropertyStorage)
                    {
                        var swriter = new StringWriter();
                        var serializer = new XmlSerializer(typeof(List<ParameterStorage>));
                        // The whole list is serialized again on each set. The getter builds a new
                        // list every time, so edits to a returned list are stored only when it is
                        // assigned back here.
                        serializer.Serialize(swriter, value);

                        buildPropertyStorage.SetItemAttribute(itemId, Support.StringResolver.ResolveString(97797), swriter.ToString());
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Must run before any property is used; it stores the hierarchy, item id, site and cookie
        /// that the accessors and finalizer depend on.
        /// </summary>
        public void Init(IVsHierarchy hierarchy, int ExtenderCookie, IExtenderSite ExtenderSite, uint itemId)
        {
            extenderSite = ExtenderSite;
            cookie = ExtenderCookie;
            hier = hierarchy;
            this.itemId = itemId;
        }

        ~TemplateExtender()
        {
            try
            {
                // Notifies only when Init supplied a site and a nonzero cookie; any exception is
                // discarded so it does not escape the finalizer.
                if (extenderSite != null && cookie != 0)
                    extenderSite.NotifyDelete(cookie);
            }
            catch (Exception)
            {
            }
        }
    }
}
