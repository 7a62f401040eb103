/*
 * Refreshes the cached contents of a T4 document's included files, builds the text they
 * contribute, and formats assembly directive entries as a comma-separated list. RefreshPages works
 * in three passes. The first pass syncs a per-document include cache against file timestamps and
 * contents and raises a single changed flag. The second pass builds includeText from the part of
 * each file before its strip index. The third pass merges each file's directives into the caller's
 * dictionary and records a SourceSegment giving the place where each file's remaining content
 * would sit after the main text.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Collections.Generic.Implementation;
using QuaneniaSoftware.Text.Collections.Implementation;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.EmbeddedCSharp.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Resources;
using QuaneniaSoftware.Text.Languages.DotNet.Utility;
using QuaneniaSoftware.Text.Languages.DotNet.VisualBasic.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.VisualBasic.Utility;
using QuaneniaSoftware.Text.Languages.JavaScript;
using QuaneniaSoftware.Text.Languages.Markup;
using QuaneniaSoftware.Text.Languages.Markup.Implementation;
using QuaneniaSoftware.Text.Languages.Markup.Parsing;
using QuaneniaSoftware.Text.Languages.Markup.Parsing.Xml;
using QuaneniaSoftware.Text.Languages.MsSql;
using QuaneniaSoftware.Text.Languages.MsSql.Implementation;
using QuaneniaSoftware.Text.Languages.MsSql.Parsing;
using QuaneniaSoftware.Text.Languages.MsSql.Reflection;
using QuaneniaSoftware.Text.Languages.MsSql.Utility;
using QuaneniaSoftware.Text.Languages.MsSql.Utility.Implementation;
using QuaneniaSoftware.Text.Languages.Python;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.RegularExpressions;
using QuaneniaSoftware.Text.SemanticParsing;
using QuaneniaSoftware.Text.Utility;
using Microsoft.VisualStudio.Editor;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Text;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace T4Editor
{
		internal static partial class CacheUpdater
		{

			/// <summary>
			/// Returns text unchanged; all results go through the out parameters, the directives
			/// dictionary and the stores reached through PropertyCreators for this document.
			/// </summary>
			internal static string RefreshPages(string text, Dictionary<string, IncludeData> includes, out StringBuilder includeText, out List<SourceSegment> segments, Dictionary<string, List<LabelList>> directives, out bool changed, ICodeDocument document, QuaneniaSoftware.Text.ITextSnapshot snapshot)
			{
					changed = false;

					// The keys are copied to a list before the loop, so the cache can be updated
					// while the paths are walked.
					foreach (var kvp in includes.Keys.ToList())
					{
						try
						{
							IncludeData value = null;
							if (PropertyCreators.GetIncludeCache(document).TryGetValue(kvp, out value))
							{
								var lastModified = new FileInfo(kvp).LastWriteTime;
								// A cached file is read again only when its last write time
								// differs from the stored one. A newer timestamp with identical
								// content updates LastModified but leaves changed false.
								if (lastModified != value.LastModified)
								{
									value.LastModified = lastModified;
										var fileContent = File.ReadAllText(kvp);
										if (fileContent != value.FileContent)
										{
											value.FileContent = fileContent;
											changed = true;
									}

									PropertyCreators.GetIncludeCache(document)[kvp] = value;
								}
							}
							else
							{
								// A path seen for the first time stores the caller's IncludeData
								// object itself in the cache and counts as a change.
								PropertyCreators.GetIncludeCache(document).Add(kvp, includes[kvp]);
								changed = true;
							}
						}
						catch (Exception exc) {
							// An exception for one path ends the work for that path only, and the
							// loop goes on with the next one.
							exc.ToString();
						}
					}

					includeText = new StringBuilder();
					segments = new List<SourceSegment>();

					foreach (var kvp in includes.Keys)
					{
						var cachedFileContents = includes[kvp].FileContent;
						int stripIndex = 0;
						var newFileContents = "";
						// changed covers every include, so a change in any one file makes every
						// file be stripped again and their stored results be replaced.
						if (changed)
						{
							List<Tuple<string, string, int, int>> fileDirectivesForLineIndex2 = null;
							newFileContents = StripDirectives(cachedFileContents, out stripIndex, false, out fileDirectivesForLineIndex2);
							PropertyCreators.GetStrippedContents(document)[kvp] = newFileContents;
							PropertyCreators.GetStripIndexes(document)[kvp] = stripIndex;
						}
						else
						{
							// When nothing changed, this relies on stripped contents and strip
							// indexes stored for every key by an earlier call in which changed was
							// true.
							newFileContents = PropertyCreators.GetStrippedContents(document)[kvp];
							stripIndex = PropertyCreators.GetStripIndexes(document)[kvp];
						}

						// Only the part before stripIndex goes into includeText. A stripIndex of
						// zero or less appends the whole stripped text.
						if (stripIndex > 0)
							includeText.Append(newFileContents.Substring(0, stripIndex));
						else
							includeText.Append(newFileContents);
					}

					var includedFileContents = new StringBuilder();

					foreach (var kvp in includes.Keys)
					{
						var cachedFileContents = includes[kvp].FileContent;
						int stripIndex2 = 0;
						var newFileContents = "";
						var fileDirectives = new Dictionary<string, List<LabelList>>();
						if (changed)
						{
							T4Patterns.ParseDirectives(kvp, cachedFileContents, fileDirectives);
							PropertyCreators.GetIncludeCache(document)[kvp].Directives = fileDirectives;
							List<Tuple<string, string, int, int>> fileDirectivesForLineIndex = null;
							newFileContents = StripDirectives(cachedFileContents, out stripIndex2, true, out fileDirectivesForLineIndex);
						}
						else
						{
							// Without a change, newFileContents stays empty and stripIndex2 stays
							// 0, so the segment added below is empty. Only the directives come
							// from the cache.
							newFileContents = "";
							fileDirectives = PropertyCreators.GetIncludeCache(document)[kvp].Directives;
						}

						T4Patterns.MergeDirectives(directives, fileDirectives);
						if (stripIndex2 > 0)
						{
							// The offset counts characters after turning CRLF into LF. For
							// example, main text "a\r\nb" gives 3, so the first segment starts at
							// 3; if that segment holds "x\r\ny", the next one starts at 3 + 3 = 6.
							segments.Add(new SourceSegment(newFileContents.Substring(stripIndex2), text.Replace("\r\n", "\n").Length + includedFileContents.Replace("\r\n", "\n").Length, kvp));
							includedFileContents.Append(newFileContents.Substring(stripIndex2));
						}
						else
						{
							segments.Add(new SourceSegment("", text.Replace("\r\n", "\n").Length + includedFileContents.Replace("\r\n", "\n").Length, kvp));
							includedFileContents.Append("");
						}
					}

					return text;
			}

			internal static string BuildDirectiveText(Dictionary<string, List<LabelList>> directives)
			{
				var p = new StringBuilder();

				// Only entries under the "assembly" key are read. With no such key the result is
				// an empty string.
				if (directives.TryGetValue("assembly", out var fileClassCodeDirectives) == true)
				{
					foreach (var fcd in fileClassCodeDirectives)
					{
						// Each entry is searched for the first NamespaceSecondary and the first
						// ClassSecondary label whose text is not blank.
						string classNamespace = (fcd.FirstOrDefault(ptr => ptr.Key == "NamespaceSecondary" && !string.IsNullOrWhiteSpace(ptr.Value.Text)).Value.Text);
						
						string className = (fcd.FirstOrDefault(ptr => ptr.Key == "ClassSecondary" && !string.IsNullOrWhiteSpace(ptr.Value.Text)).Value.Text);

						// Entries lacking either value are skipped. Each kept entry adds the class
						// value, a dot, the namespace value and ", ", so a non-empty result ends
						// with a trailing ", ".
						if (! (string.IsNullOrWhiteSpace(classNamespace) || string.IsNullOrWhiteSpace(className)))
							p.Append(string.Format(@"{0}.{1}, ", className, classNamespace));
					}
				}

				return p.ToString();
			}
		}
}
