using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using System.IO;


namespace dorbevo.TemplateGallery.ObjectModel.EF
{
	/// <summary>
	/// Helpers that keep a gallery object graph consistent: every relation is changed on both ends,
	/// so collection and back-reference always agree.
	/// </summary>
	public static class ObjectModelHelper
	{
        /// <summary>
        /// The gallery.Id for the dorbevo.Gallery
        /// </summary>
        public static readonly Guid DorbevoGalleryId = new Guid("8A8333EF-3461-4633-BEC6-3415CB6DF8DC");

        /// <summary>
        /// dorbevo.Gallery main url.
        /// </summary>
        public static readonly string DorbevoGalleryUrl = "http://localhost:81/GalleryManagerService.svc";

        /// <summary>
        /// The dorbevo.Gallery name.
        /// </summary>
        public static readonly string DorbevoGalleryName = "dorbevo Gallery";
        
        /// <summary>
        /// Merges the modelToMerge in to baseModel
        /// </summary>
        /// <param name="baseModel">The baseModel.</param>
        /// <param name="modelToMerge">The modelToMerge.</param>
        public static void MergeObjectModels(Gallery baseModel, Gallery modelToMerge, string zipFilesFolder)
        {
            // Copied before the Users check, so the timestamp advances even when the downloaded
            // gallery carries no users.
            baseModel.LastUpdated = modelToMerge.LastUpdated;

            if (modelToMerge.Users == null)//No Users, so nothing to do
                return;

            #region Add all users/categories/templates from modelToMerge to the baseModel but do not handle duplicates yet

            // Captured before users are moved, since afterwards modelToMerge.Users is empty and
            // this query would yield nothing.
            List<Template> allmergedtemplates = modelToMerge.Users.SelectMany(c => c.Templates).ToList();

            //First add all users from model to merge to base model - just to refer to them properly later down the code when working with templates
            //Users are the holders of our categories and templates top of the chain so to say
            foreach (User user in modelToMerge.Users.ToList())
            {
                // Iterates a ToList copy because the source collection is modified inside the
                // loop.
                modelToMerge.Users.Remove(user);
                baseModel.Users.Add(user);
                user.Gallery = baseModel;
            }            
            #endregion

            #region Handle Users - merge the users and all relations for the all merged templates

            //Handle duplicate users - move the relations to one of the userId, and use the firstname/lastname from that userId for all of them
            //(multiple users with same user id, so pick any one of them - first one in our case)
            //move all relations        
            foreach (var userIdGrouping in baseModel.Users.GroupBy(c => c.Id).Where(c => c.Count() > 1))
            {
                // Throws if no user in the group has a gallery descriptor; at least one duplicate
                // must have one.
                var firstUser = userIdGrouping.First(c => c.GalleryDescriptors.Any());

                foreach (var removeUser in userIdGrouping)
                {
                    if (removeUser != firstUser)
                    {
                        // Every duplicate overwrites the name in turn, so the last duplicate in
                        // the group wins, not the first user.
                        firstUser.FullName = removeUser.FullName;

                        #region Move Categories

                        foreach (var toMove in removeUser.CreatedCategories.ToList())
                        {
                            removeUser.CreatedCategories.Remove(toMove);
                            firstUser.CreatedCategories.Add(toMove);
                            toMove.Creator = firstUser;
                        }

                        #endregion

                        #region Move Templates

                        // Templates without files are not moved to the kept user; only their
                        // Author is cleared, leaving them outside any user's list.
                        foreach (var toMove in removeUser.Templates.ToList())
                        {
                            removeUser.Templates.Remove(toMove);

                            //remove users without files
                            if (toMove.Files.Count > 0)
                            {
                                firstUser.Templates.Add(toMove);
                                toMove.Author = firstUser;
                            }
                            else
                            {
                                toMove.Author = null;
                            }
                        }

                        #endregion

                        // After this the user is detached on both sides, so later passes over
                        // baseModel.Users skip it.
                        baseModel.Users.Remove(removeUser);
                        removeUser.Gallery = null;
                        
                    }
                }
            }
          

            #endregion

            #region Handle Categories - move templates with duplicate category ids to first occurance for users, remove duplicate categories from users, link category to templates to move

            // Runs after user merging, so each user here has a unique Id and already holds the
            // categories and templates of its duplicates.
            foreach (var user in baseModel.Users)
            {
                #region Categories 

                //go trough this users categories with duplicate ids
                foreach (var categoryGroup in user.CreatedCategories.GroupBy(c => c.Id).Where(c => c.Count() > 1))
                {
                    // The first occurrence is kept; every later category with the same Id hands
                    // its templates and subcategories to it and is then dropped.
                    Category firstCategory = categoryGroup.First();

                    //see all but first dupe category
                    foreach (var item in categoryGroup.Skip(1))
                    {
                        //some categories might not have templates but sub categories!
                        if (item.Templates != null)
                        {
                            foreach (var template in item.Templates.ToList())
                            {
                                item.Templates.Remove(template);

                                firstCategory.Templates.Add(template);
                                template.Category = firstCategory;
                            }
                        }

                        if (item.SubCategories != null)
                        {
                            foreach (var subcategory in item.SubCategories.ToList())
                            {
                                item.SubCategories.Remove(subcategory);

                                // A subcategory whose Id the kept category already has is not
                                // re-added, so it stays unattached to any parent.
                                if (firstCategory.SubCategories.Any(c=>c.Id == subcategory.Id) == false)
                                {
                                    firstCategory.SubCategories.Add(subcategory);
                                    subcategory.ParentCategory = firstCategory;
                                }

                                
                            }                        
                        }

                        user.CreatedCategories.Remove(item);
                        // Clearing Creator marks the dropped category; the next loop uses a null
                        // Creator to detach such categories from parents.
                        item.Creator = null;
                    }

                }

                ////Backup tactic - like all the values get copied although none of them are the same object in memory (multiple of the same if that makes sense)
                ////have to go trough all of it and remove all categories without a creator, which should be pretty much just the categories one level below the dupes (hopefully they do not have a parent category with 0 users)
                //Loop through and remove all the non used categories (aka without relation to a user), so we go one level deep into the hierarchy
                foreach (Category c in user.CreatedCategories)
                {
                    // Only one level of subcategories is checked; deeper orphaned categories stay
                    // in place.
                    if (c.SubCategories != null)
                    {
                        foreach (Category sub in c.SubCategories.ToList())
                        {
                            if (sub.Creator == null)
                            {
                                c.SubCategories.Remove(sub);
                            }                      
                        }
                    }
                }
                #endregion

                #region Templates

                //We are now going trough all the templates in the current user with dupe ids

                //Working with a set of templates that share the same template id
                foreach (var templateGroup in user.Templates.GroupBy(c => c.Id).Where(c => c.Count() > 1))
                {
                    // The copy from the merged model is kept, so an edited template's new version
                    // wins; throws if no duplicate came from it.
                    Template firstTemplate = templateGroup.First(t => allmergedtemplates.Contains(t));

                    // Relations of the kept template are pointed at whichever template with the
                    // same Id is found first across all users.
                    foreach (Template subTemplate in firstTemplate.Includes.ToList())
                    {
                        //handle sub templates
                        Template subTemplateNew = baseModel.Users.SelectMany(u => u.Templates).FirstOrDefault(t => t.Id == subTemplate.Id);

                        if (subTemplateNew != null)
                        {
                            firstTemplate.Includes.Remove(subTemplate);
                            firstTemplate.Includes.Add(subTemplateNew);
                            subTemplateNew.UsedBy.Add(firstTemplate);
                        }
                    }

                    //handle used by
                    foreach (Template usedBy in firstTemplate.UsedBy.ToList())
                    {
                        Template usedByNew = baseModel.Users.SelectMany(u => u.Templates).FirstOrDefault(t => t.Id == usedBy.Id);

                        if (usedByNew != null)
                        {
                            firstTemplate.UsedBy.Remove(usedBy);
                            firstTemplate.UsedBy.Add(usedByNew);
                            usedByNew.Includes.Add(firstTemplate);
                        }
                    }

                    foreach (var dupeTemplate in templateGroup)
                    {
                        if (firstTemplate != dupeTemplate)
                        {
                            foreach (var file in dupeTemplate.Files)
                            {
                                // The folder is concatenated directly, so zipFilesFolder must end
                                // with a path separator; e.g. "C:\zips\" plus Id gives
                                // "C:\zips\<id:N>.bin", the name the cache writes.
                                string fileName = zipFilesFolder + file.Id.ToString("N") + ".bin";

                                if (System.IO.File.Exists(fileName))
                                    System.IO.File.Delete(fileName);
                            }

                            if (dupeTemplate.Category != null)
                            {
                                dupeTemplate.Category.Templates.Remove(dupeTemplate);
                                dupeTemplate.Category = null;
                            }                            

                            user.Templates.Remove(dupeTemplate);                            
                            dupeTemplate.Author = null;
                        }
                    }
                }
                #endregion

            }
            #endregion
            
            #region HandleRelations Outside of the users tree - UsedBy and Includes


            // A second pass after all duplicates are removed: templates with a null Author are no
            // longer in the tree and are dropped from every relation.
            foreach (Template template in baseModel.Users.SelectMany(c => c.Templates))
            {
                //We have to execute a second round of handling templates - with the usedBy and include relations - since we have to make sure all of the templates exist properly
                //somewhere in the ObjectModel's tree
                foreach (Template toRemove in template.UsedBy.Where(c=>c.Author == null).ToList())
                {
                    template.UsedBy.Remove(toRemove);                        
                }

                foreach (Template toRemove in template.Includes.Where(c => c.Author == null).ToList())
                {                        
                    template.Includes.Remove(toRemove);
                }
                
            }
            #endregion
        }

        /// <summary>
        /// Deletes templates
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="templateIdsToDelete">The template ids to delete.</param>
        public static void DeleteTemplates(Gallery model, string zipFilesFolder, List<Guid> templateIdsToDelete)
        {
            // An empty id list leaves the model untouched.
            if (templateIdsToDelete.Any())
            {
                // Keyed by Id so each affected category is checked once after all its templates
                // are gone.
                Dictionary<Guid, Category> categories = new Dictionary<Guid, Category>();

                List<Template> templates = new List<Template>();


                // Matches are collected first because removing from user.Templates while
                // enumerating it would invalidate the loop.
                foreach (User user in model.Users)
                {
                    foreach (Template template in user.Templates)
                    {
                        if (templateIdsToDelete.Contains(template.Id))
                            templates.Add(template);
                    }
                }

                foreach (Template template in templates)
                {
                    //REmove template from hierachies it's connected to
                    template.Author.Templates.Remove(template);
                    // Assumes every matched template has an Author; a template found under a
                    // user's Templates normally has one.
                    template.Author = null;

                    if (template.Category != null)
                        template.Category.Templates.Remove(template);

                    //don't need to recursevly remove categories here, cause we can deduce that a category shouldn't be there anymore
                    if (template.Category != null && !categories.ContainsKey(template.Category.Id))
                        categories.Add(template.Category.Id, template.Category);

                    // The category was recorded above; its emptiness is checked only after all
                    // templates are removed.
                    template.Category = null;


                    //Templates that the template using the sub template should not be referring to that sub template anymore

                    //Remove sub templates from usedBy
                    template.UsedBy.ToList().ForEach(c => c.Includes.Remove(template));
                    // Both ends of the Includes/UsedBy relation are cleared so no remaining
                    // template points to the deleted one.
                    template.UsedBy.Clear();


                    //Remove used by from sub templates
                    template.Includes.ToList().ForEach(c => c.UsedBy.Remove(template));
                    template.Includes.Clear();

                    //remove files, templates can have multiple files, but multiple templates can't have the same file
                    //cause that gets copied over - that is what Id of file is separate for...easier to identify a unique template file match
                    foreach (File file in template.Files)
                    {
                        string fileName = zipFilesFolder + file.Id.ToString("N") + ".bin";

                        if (System.IO.File.Exists(fileName))
                            System.IO.File.Delete(fileName);
                    }

                    // Zip files are deleted from disk before the list is cleared; each file Id
                    // belongs to one template only, so no other template loses its zip.
                    template.Files.Clear();
                }

                foreach (Category cat in categories.Values)
                {
                    // A category already removed while walking up from a child has no Creator.
                    if (cat.Creator != null)
                        RemoveCategoryIfNoTemplates(cat);
                }
            }
        }


        /// <summary>
        /// Removes an empty category and walks up its parents, removing each one that becomes
        /// empty.
        /// </summary>
        private static void RemoveCategoryIfNoTemplates(Category c)
        {

            //Categories that have neither templates nor sub categories are removed, then their parents are checked
            if (c.Templates.Count == 0 && c.SubCategories.Count == 0)
            {

                // Requires Creator to be set; a category with a null Creator throws here.
                c.Creator.CreatedCategories.Remove(c);
                c.Creator = null;

                if (c.ParentCategory != null)
                {
                    c.ParentCategory.SubCategories.Remove(c);
                    // The parent is checked after this child leaves its SubCategories, so it sees
                    // the updated count; the link is cleared only afterwards.
                    RemoveCategoryIfNoTemplates(c.ParentCategory);
                    c.ParentCategory = null;
                }             

            }

        }
    }
}
