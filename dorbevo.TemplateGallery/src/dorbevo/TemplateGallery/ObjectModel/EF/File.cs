/*
 * Entity holding a template file's metadata: name, info, update time and relation text. The
 * content bytes live in a separate ZippedData row that shares this file's Id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace dorbevo.TemplateGallery.ObjectModel.EF
{
	public class File
	{
		[StringLength(200)]
		public virtual string FileName { get; set; }

		[StringLength(400)]
		public virtual string Info { get; set; }

		public virtual DateTime LastUpdated { get; set; }

		[StringLength(200)]
		public virtual string TemplateRelation { get; set; }

		[Key()]
		public virtual Guid Id { get; set; }

		/// <summary>
		/// One-to-one link: ZippedData.Id is both its key and the foreign key to this File.Id.
		/// </summary>
		[InverseProperty("File")]
		public virtual ZippedData ZippedData { get; set; }

		[InverseProperty("Files")]
		public virtual Template Template { get; set; }

	}
}
