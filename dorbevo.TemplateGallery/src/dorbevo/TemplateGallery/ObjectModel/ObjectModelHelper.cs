/*
 * Finds or creates a gallery user, and merges one gallery object graph into another. The merge
 * moves the incoming users across, then collapses users, categories and templates that share an
 * Id, and finally cuts links to templates left without an author. The passes run in a fixed order:
 * move users, fold duplicate users, then for each user collapse duplicate categories and
 * templates, then prune UsedBy and Includes. For every discarded template copy, its files' entries
 * in zipFilesFolder are deleted if they exist.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using dorbevo.TemplateGallery.ObjectModel.EF;
using System.Linq;
using System.Web.Profile;
using a;

namespace dorbevo.TemplateGallery.ObjectModel
{
    public static class ObjectModelHelper
    {
        public static readonly Guid DorbevoGalleryId = new Guid(n.eu(289));
        public static readonly String DorbevoGalleryUrl = n.eu(342);
        public static readonly String DorbevoGalleryName = n.eu(423);

		/// <summary>
		/// Looks up a user by Login. If there is none, it creates one with a new Id and takes the
		/// full name from the profile, falling back to the login when that is blank. It saves at
		/// once, so later queries on ctx see the new row.
		/// </summary>
		public static User GetUser(GalleryContext ctx, Gallery gallery, String username)
		{
			var result = ctx.Users.FirstOrDefault(u => u.Login == username);
			if (result == null)
			{
			    String fullName = ProfileBase.Create(username, true).GetPropertyValue(n.eu(267)) as String;
			    if (String.IsNullOrWhiteSpace(fullName)) fullName = username;
			    result = new User {Id = Guid.NewGuid(), Gallery = gallery, Login = username, FullName = fullName};
				ctx.Users.Add(result);
				ctx.SaveChanges();
			}

			return result;
		}

		public static void MergeObjectModels(Gallery baseModel, Gallery modelToMerge, String zipFilesFolder)
		{
			IEnumerable<Template> TemplatesOfUser(User user)
			{
                return user.Templates;
			}

			// This is captured before the users move. After the move, both copies of a template
			// sit under baseModel, and this list is the only way the later step picks the incoming
			// copy.
			var incomingTemplates = modelToMerge.Users.SelectMany(user => user.Templates).ToList();

			baseModel.LastUpdated = modelToMerge.LastUpdated;

			// The loop works on a snapshot because the body removes users from modelToMerge.Users.
			foreach (var user in modelToMerge.Users.ToList())
			{
				modelToMerge.Users.Remove(user);
				baseModel.Users.Add(user);
				user.Gallery = baseModel;
			}

			// A user present in both galleries now appears twice under the same Id. GroupBy
			// buffers its source when enumeration starts, so removing users inside the loop does
			// not disturb it.
			foreach (var userGroup in baseModel.Users.GroupBy(user => user.Id).Where(g => g.Count() > 1))
			{
				var baseUser = userGroup.First(u => u.Gallery == baseModel);
				foreach (var user in userGroup)
				{
				    if (user == baseUser) continue;
					baseUser.FullName = user.FullName;
				    foreach (var createdCategory in user.CreatedCategories.ToList())
					{
						user.CreatedCategories.Remove(createdCategory);
						baseUser.CreatedCategories.Add(createdCategory);
                        createdCategory.Creator = baseUser;
                    }

					foreach (var template in user.Templates.ToList())
					{
						user.Templates.Remove(template);
						// A template with no files is not moved; its author is cleared, so the
						// final pass strips links to it.
						if (template.Files.Count > 0)
						{
							baseUser.Templates.Add(template);
							template.Author = baseUser;
						}
						else
						{
							template.Author = null;
						}

					}

					baseModel.Users.Remove(user);
					user.Gallery = null;
				}
			}

			foreach (var user in baseModel.Users)
			{
				// The first category in each group is kept. Templates from the other copies move
				// to it, and subcategories move only when no subcategory with that Id is already
				// there.
				foreach (var categoryGroup in user.CreatedCategories.GroupBy(c => c.Id).Where(g => g.Count() > 1))
				{
					var category = categoryGroup.First();
					foreach (var otherCategory in categoryGroup.Skip(1))
					{
                        foreach (var template in otherCategory.Templates.ToList())
						{
							otherCategory.Templates.Remove(template);
							category.Templates.Add(template);
							template.Category = category;
						}
						foreach (var subCategory in otherCategory.SubCategories.ToList())
						{
                            otherCategory.SubCategories.Remove(subCategory);
							if (!category.SubCategories.Any(c => c.Id == subCategory.Id))
							{
								category.SubCategories.Add(subCategory);
								subCategory.ParentCategory = category;
							}
						}

						user.CreatedCategories.Remove(otherCategory);
						otherCategory.Creator = null;
                    }
				}

				// This drops subcategory links to categories whose Creator was cleared just above.
				foreach (var category in user.CreatedCategories)
				{
					foreach (var subCategory in category.SubCategories.ToList())
					{
						if (subCategory.Creator == null) category.SubCategories.Remove(subCategory);
					}
				}

				foreach (var templateGroup in user.Templates.GroupBy(c => c.Id).Where(g => g.Count() > 1))
				{
					// First throws if no copy in the group came from modelToMerge.
					var template = templateGroup.First(t => incomingTemplates.Contains(t));

					foreach (var include in template.Includes.ToList())
					{
						// Example: if an include has Id 7 and no files, and another template with
						// Id 7 has files, the link is switched to that one and its UsedBy gains
						// this template.
						var replacement = baseModel.Users.SelectMany(TemplatesOfUser).FirstOrDefault(t => t.Id == include.Id && t.Files.Count > 0 && t != include);
						if (replacement != null)
						{
							template.Includes.Remove(include);
							template.Includes.Add(replacement);
							replacement.UsedBy.Add(template);
						}
					}

					foreach (var usingTemplate in template.UsedBy.ToList())
					{
						var replacement = baseModel.Users.SelectMany(TemplatesOfUser).FirstOrDefault(t => t.Id == usingTemplate.Id && t.Files.Count > 0 && t != usingTemplate);
						if (replacement != null)
						{
							template.UsedBy.Remove(usingTemplate);
							template.UsedBy.Add(replacement);
							replacement.Includes.Add(template);
						}
					}

					// Every copy other than the kept one has its files deleted and is detached
					// from its category and its author.
					foreach (var otherTemplate in templateGroup)
					{

						if (template != otherTemplate)
						{
                            foreach (var file in otherTemplate.Files)
							{
							    // The parts are joined with no separator added, so zipFilesFolder
							    // must end with one.
							    var replacementPath = zipFilesFolder + file.Id + n.eu(280);
								if (System.IO.File.Exists(replacementPath)) System.IO.File.Delete(replacementPath);
						    }

                            if (otherTemplate.Category != null)
                            {
                                otherTemplate.Category.Templates.Remove(otherTemplate);
                                otherTemplate.Category = null;
                            }

                            user.Templates.Remove(otherTemplate);
                            otherTemplate.Author = null;
                        }
					}
				}
			}

			// Templates whose Author was cleared above are removed from both the UsedBy and the
			// Includes of every remaining template.
			foreach (var template in baseModel.Users.SelectMany(TemplatesOfUser))
			{
				foreach (var usingTemplate in template.UsedBy.Where(u => u.Author == null).ToList())
				{
					template.UsedBy.Remove(usingTemplate);
				}

				foreach (var component in template.Includes.Where(u => u.Author == null).ToList())
				{
					template.Includes.Remove(component);
				}
			}
		}
	}
}
