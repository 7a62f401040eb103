using System;
namespace QuaneniaSoftware.Windows.Serialization {
/// <summary>
/// Represents a single item serialization event.
/// </summary>
public class ItemSerializationEventArgs : EventArgs {
	//
	// Implementation
	//
	private object item;
	/// <summary>
	/// Both fields are assigned only through the private setters in the constructor, so handlers
	/// see a fixed item/node pair for the life of the event; neither argument is checked, so either
	/// may be null.
	/// </summary>
	private XmlObjectBase node;

	/// <summary>
	/// Initializes a new instance of the ItemSerializationEventArgs class.
	/// </summary>
	/// <param name="item">The item encapsulated by the current instance.</param>
	/// <param name="node">The node associated with the <paramref name="item"/>.</param>
	public ItemSerializationEventArgs(object item, XmlObjectBase node) {
		this.Item = item;
		this.Node = node;
	}

	/// <summary>
	/// The item encapsulated by the current instance. 
	/// </summary>
	public object Item {
		get { return this.item; }
		// Private so handlers cannot swap the item; they may still change the object it refers to.
		private set { this.item = value; }
	}
	/// <summary>
	/// The node encapsulated by the current instance.
	/// </summary>
	public XmlObjectBase Node {
		get { return this.node; }
		private set { this.node = value; }
	}
}
}
