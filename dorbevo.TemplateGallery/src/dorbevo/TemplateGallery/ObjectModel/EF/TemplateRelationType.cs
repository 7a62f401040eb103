/*
 * Lists roles an item can play relative to a template, stored as integers 0 to 4.
 */
namespace dorbevo.TemplateGallery.ObjectModel.EF
{
    public enum TemplateRelationType
    {
        Template = 0,
        SampleInput = 1,
        SampleOutput = 2,
        CustomCode = 3,
        Miscellaneous = 4,
    }
}
