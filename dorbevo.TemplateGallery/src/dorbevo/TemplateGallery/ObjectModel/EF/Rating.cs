/*
 * Rating entity whose Id is both primary key and foreign key to its Template, so each template has
 * at most one rating.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace dorbevo.TemplateGallery.ObjectModel.EF
{
	public class Rating
	{
		public virtual long Accumulated { get; set; }

		public virtual long Amount { get; set; }

		public virtual DateTime LastUpdated { get; set; }

		[Key()]
		[ForeignKey("Template")]
		public virtual Guid Id { get; set; }

		public virtual Template Template { get; set; }
	}
}
