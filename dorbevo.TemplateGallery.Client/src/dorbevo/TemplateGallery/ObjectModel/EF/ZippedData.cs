/*
 * Entity holding a byte payload, keyed by Guid and linked to a File.
 */
using System;

namespace dorbevo.TemplateGallery.ObjectModel.EF;

public class ZippedData
{
    public virtual byte[] Data { get; set; }

    public virtual Guid Id { get; set; }

    public virtual File File { get; set; }
}
