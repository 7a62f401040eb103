/*
 * Holds a File's content bytes. Its Id is both key and foreign key to File, making it one-to-one
 * with File.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace dorbevo.TemplateGallery.ObjectModel.EF
{
	public class ZippedData
	{
		public virtual byte[] Data { get; set; }

		[Key()]
		[ForeignKey("File")]
		public virtual Guid Id { get; set; }

		public virtual File File { get; set; }
	}
}
