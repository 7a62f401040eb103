/*
 * Defines the two list compartments, Properties and Methods, that this shape shows, and ties each
 * to the elements it lists. Compartment descriptions and mappings are built on first request and
 * cached in static fields, so every instance of the shape shares them. Entries from the base class
 * come first and this shape's two are appended after them. GetCompartmentMappings serves a type's
 * mappings from the cache, falling back to the closest registered ancestor type. The two getter
 * methods supply each compartment's rows from the element's Properties and Methods lists.
 */
namespace dratenix.Dsl
{
	partial class PersistentRootObjectShape
	{
		#region Constructor, domain properties, ElementGroupPrototype, and other overrides

		/// <summary>
		/// Specifies whether shape has a header or not.
		/// </summary>
		public override bool IsSingleCompartmentHeaderVisible
		{
			get
			{
				return true;
			}
		}

		#endregion

		#region Compartments

		/// <summary>
		/// Null until the first call to GetCompartmentDescriptions, then one array shared by all
		/// instances of the shape.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] compartmentDescriptions;

		/// <summary>
		/// Keyed by model element type; when built it holds exactly one key, PersistentRootObject.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<global::System.Type, global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[]> compartmentMappings;

		/// <summary>
		/// Queries the available compartments.
		/// </summary>
		/// <returns>List of descriptions of the available compartments</returns>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] GetCompartmentDescriptions()
		{
			// Only the first call builds the array, so later calls return the same cached
			// instance.
			if (compartmentDescriptions == null)
			{
				Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] baseDescriptions = base.GetCompartmentDescriptions();
				int baseCount = 0;
				if (baseDescriptions != null)
				{
					baseCount = baseDescriptions.Length;
				}
				// Sized for the base entries plus two, with the base entries at the front. For
				// example, one base description gives a length of 3, with Properties at index 1
				// and Methods at index 2. The array's element type is
				// ElementListCompartmentDescription, so copying in a base description of another
				// type would fail.
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] myDescriptions = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription[2 + baseCount];
				if (baseDescriptions != null)
				{
					baseDescriptions.CopyTo(myDescriptions, 0);
				}
				
				// The first argument below, "Properties", must match the name of the Properties
				// mapping so the two are paired.
				string title0 = global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("PersistentRootObjectProperties");
                myDescriptions[baseCount + 0] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription(
                    "Properties",
                    title0,
                    global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.White),
                    false,
                    global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.LightSteelBlue),
                    false,
                    null,
                    null,
                    false);
				// Built with the same colors and flags as Properties, so both compartments look
				// alike.
				string title1 = global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("PersistentRootObjectMethods");
                myDescriptions[baseCount + 1] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription(
                    "Methods",
                    title1,
                    global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.White),
                    false,
                    global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.LightSteelBlue),
                    false,
                    null,
                    null,
                    false);
                // The field is set only after both slots are filled.
                compartmentDescriptions = myDescriptions;
			}
			return compartmentDescriptions;
		}

		/// <summary>
		/// Returns mappings between compartment and what to display in that compartment for a class hierarchy.
		/// </summary>
		/// <param name="melType">Model element type being queried for compartments</param>
		/// <returns>List of mappings</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] GetCompartmentMappings(global::System.Type melType)
		{
			// Checked before the cache is built, so a null argument never triggers the build.
			if (melType == null)
			{
				throw new global::System.ArgumentNullException("melType");
			}
			
			if (compartmentMappings == null)
    		{
    			compartmentMappings = new global::System.Collections.Generic.Dictionary<global::System.Type, Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[]>();

    			{
    				// Base mappings are requested for PersistentRootObject rather than melType, so
    				// the cached entry does not depend on which type is asked for first.
    				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] baseMappings = base.GetCompartmentMappings(typeof(global::dratenix.Dsl.PersistentRootObject));
    				int count = 0;
                    if (baseMappings != null)
                    {
                        count = baseMappings.Length;
                    }
    				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] mappings = new global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[2 + count];
                    if (baseMappings != null)
                    {
                        baseMappings.CopyTo(mappings, 0);
                    }
    				// Shows Property elements, each labelled by its NameAndType domain property.
    				mappings[count + 0] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentMapping(
                        "Properties",
                        global::dratenix.Dsl.Property.NameAndTypeDomainPropertyId,
                        global::dratenix.Dsl.Property.DomainClassId,
                        new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListGetter(global::dratenix.Dsl.PersistentRootObjectShape.GetElementsFromPersistentRootObjectForPropertiesCompartment),
                        null,
                        null,
                        null);
    				// Shows Method elements, each labelled by the Name property defined on
    				// NamedElement.
    				mappings[count + 1] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentMapping(
                        "Methods",
                        global::dratenix.Dsl.NamedElement.NameDomainPropertyId,
                        global::dratenix.Dsl.Method.DomainClassId,
                        new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListGetter(global::dratenix.Dsl.PersistentRootObjectShape.GetElementsFromPersistentRootObjectForMethodsCompartment),
                        null,
                        null,
                        null);
    				compartmentMappings.Add(typeof(global::dratenix.Dsl.PersistentRootObject), mappings);
    			}
    		}
    		global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] t;
    		// An exact type match is returned straight from the cache.
    		if (compartmentMappings.TryGetValue(melType, out t))
    		{
    			return t;
    		}
    		else
    		{
    			
    			global::System.Type bestMappingType = null;
    			
    			// Get all class/type pairs and figure out which one is the best match...
    			foreach (global::System.Type mappingType in compartmentMappings.Keys)
    			{
    				// Keeps the most derived registered type that melType inherits from. Since
    				// PersistentRootObject is the only key, any type derived from it receives that
    				// type's mappings.
    				if (mappingType.IsAssignableFrom(melType))
    				{
    					// We have a match, but this could be matching a parent class.
    					// Ensure we get the most derived type.
    					if (bestMappingType == null || bestMappingType.IsAssignableFrom(mappingType))
    					{
    						bestMappingType = mappingType;
    					}
    				}
    			}
                
    			// if we found it, return it
    			if (bestMappingType != null)
    			{
    				return compartmentMappings[bestMappingType];
    			}
    			else
    			{
    				// A type unrelated to every key gets an empty array, never null.
    				return new global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[0];
    			}
    		}
		}

		internal static global::System.Collections.IList GetElementsFromPersistentRootObjectForPropertiesCompartment(global::Microsoft.VisualStudio.Modeling.ModelElement rootElement)
		{
		    // The cast requires the element to be a PersistentObjectBase; any other element throws
		    // InvalidCastException.
		    global::dratenix.Dsl.PersistentObjectBase element = (global::dratenix.Dsl.PersistentObjectBase)rootElement;
		    return element.Properties;
		}

		internal static global::System.Collections.IList GetElementsFromPersistentRootObjectForMethodsCompartment(global::Microsoft.VisualStudio.Modeling.ModelElement rootElement)
		{
		    global::dratenix.Dsl.PersistentObjectBase element = (global::dratenix.Dsl.PersistentObjectBase)rootElement;
		    // Hands back the element's own Methods list, without making a copy.
		    return element.Methods;
		}

		#endregion
	}
}
