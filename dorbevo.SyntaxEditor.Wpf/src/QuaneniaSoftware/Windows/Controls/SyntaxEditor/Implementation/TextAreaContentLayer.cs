using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;
using InlineFormatting;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {
    /// <summary>
    /// Provides a layer within a <see cref="TextArea"/> that hosts the text foreground or background visuals.
    /// </summary>
    internal class TextAreaContentLayer : FrameworkElement, IOrderable, IKeyedObject, ITextViewLayer {

        // Private fields
        private bool isForeground;
        private VisualCollection visuals;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextAreaContentLayer"/> class.
        /// </summary>
        /// <param name="isForeground">Whether the layer is in the foreground; otherwise false.</param>
        internal TextAreaContentLayer(bool isForeground) {
            this.isForeground = isForeground;
            // The collection is owned by this element, so visuals added to it become its visual
            // children.
            this.visuals = new VisualCollection(this);
            // The layer only draws, so clicks pass through to the elements underneath.
            this.IsHitTestVisible = false;
        }

        /// <summary>
        /// Updates the visuals from the specified items.
        /// </summary>
        /// <param name="adornments">A <see cref="LayerItemCollection"/>, or <c>null</c> if all visuals should be removed.</param>
        internal void UpdateVisuals(LayerItemCollection adornments) {

            if (adornments != null) {

                // Copy current visuals
                var currentVisuals = new Dictionary<Visual, bool>();
                // Each existing visual starts marked unused; the pass over the adornments marks
                // the ones still wanted, so any left false afterwards are stale.
                foreach (Visual currentVisual in this.visuals)
                    currentVisuals.Add(currentVisual, false);

                // Build a visual collection
                foreach (var adornment in adornments) {
                    // The same adornment can carry both a foreground and a background visual; this
                    // layer only hosts the one matching its own side.
                    var visual = this.isForeground ? adornment.VisualForeground : adornment.VisualBackground;
                    if (visual != null) {
                        // A visual already hosted is kept in place rather than removed and
                        // re-added, so its position in the collection is preserved. A visual that
                        // appears twice in the adornments is added twice, and the second add would
                        // fail because a visual can have only one parent.
                        if (currentVisuals.ContainsKey(visual))
                            currentVisuals[visual] = true;
                        else
                            this.visuals.Add(visual);
                    }
                }

                // Remove visuals that are no longer used
                foreach (var pair in currentVisuals) {
                    // Removal happens after the loop because a dictionary cannot be changed while
                    // it is being enumerated.
                    if (!pair.Value)
                        this.visuals.Remove(pair.Key);
                }
            }
            else {
                // A null collection means every hosted visual is dropped.
                this.visuals.Clear();
            }

            // The visual children may have been added or removed, so the layer is asked to render
            // again.
            InvalidateVisual();
        }

        /// <summary>
        /// Returns a visual child at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the child whose visual to retrieve.</param>
        /// <returns>A <see cref="Visual"/>.</returns>
        protected override Visual GetVisualChild(int index) {
            // WPF asks for children by index within the count reported by VisualChildrenCount; any
            // other index is rejected.
            if ((index < 0) || (index >= this.visuals.Count))
                throw new ArgumentOutOfRangeException(q.ErrorMessages.GetString(28589));
            return this.visuals[index];
        }

        /// <summary>
        /// Gets the key that uniquely represents the <see cref="IKeyedObject"/> instance.
        /// </summary>
        /// <value>A string containing the unique key for this instance.</value>
        public string Key {
            // The key comes from the layer definition for the chosen side, so the two instances
            // are told apart only by the isForeground flag.
            get { return this.isForeground ? AdornmentLayerDefinitions.TextForeground.Key : AdornmentLayerDefinitions.TextBackground.Key; }
        }

        /// <summary>
        /// Gets a collection containing the instance's caller ordering information.
        /// </summary>
        /// <value>A <see cref="IEnumerable&lt;Ordering&gt;"/> collection containing the instance's caller ordering information.</value>
        public IEnumerable<Ordering> Orderings {
            get { return this.isForeground ? AdornmentLayerDefinitions.TextForeground.Orderings : AdornmentLayerDefinitions.TextBackground.Orderings; }
        }

        /// <summary>
        /// Gets the number of visual child elements within this element.
        /// </summary>
        /// <value>
        /// The number of visuals hosted by the layer.
        /// </value>
        protected override int VisualChildrenCount {
            get { return this.visuals.Count; }
        }

        /// <summary>
        /// Gets a <see cref="UIElement"/> representing the element.
        /// </summary>
        /// <value>A <see cref="UIElement"/> instance.</value>
        public UIElement VisualElement {
            get { return this; }
        }

    }
}
