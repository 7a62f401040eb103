/*
 * Entity for a user's text comment on a Template. The Template and Author properties are the
 * inverse ends of the Comments collections on Template and User.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace dorbevo.TemplateGallery.ObjectModel.EF
{
	public class Comment
	{
		/// <summary>
		/// Caps the text at 8000 characters for validation and column size.
		/// </summary>
		[StringLength(8000)]
		public virtual string Text { get; set; }

		public virtual DateTime Created { get; set; }

		public virtual string LastUpdated { get; set; }

		[Key()]
		public virtual Guid Id { get; set; }

		[InverseProperty("Comments")]
		public virtual Template Template { get; set; }

		[InverseProperty("Comments")]
		public virtual User Author { get; set; }
	}
}
