/*
 * Resolves a map file path, copies the file into memory while rewriting its header, loads the
 * result as XML and turns the SVG tree into MapElement objects plus the annotation shapes that
 * draw them. LoadDocument passes characters through a small matcher that drops the text after a
 * PUBL sequence and strips xmlns attributes from the opening svg tag before XmlDocument parses it.
 * BuildElements then walks the svg element through ReadNodes. ReadNodes pairs each section's
 * geometry with its label and calls CreateElement, which records the hierarchy level and parent
 * index. Each successful load replaces the gallery's annotation list and the elements and maxLevel
 * fields.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Maps
{
	/// <summary>
	/// The document is reused across loads, while reader, elements and maxLevel are recreated by
	/// each BuildElements call.
	/// </summary>
	internal class SvgMapLoader
	{
		private MapGallery gallery;

		private bool designMode;

		private XmlDocument document;

		private string mapsDirectory;

		/// <summary>
		/// Deepest hierarchy level given to any element, where top-level sections are level 0;
		/// stays -1 when no element was created.
		/// </summary>
		private int maxLevel;

		private SvgMapReader reader;

		private AnnotationList annotations;

		/// <summary>
		/// Result of the last BuildElements; Load returns it even when a swallowed exception ended
		/// loading early, so it can then be stale or null.
		/// </summary>
		private MapElementCollection elements;

		public SvgMapLoader(MapGallery A_0)
		{
			gallery = A_0;

			annotations = gallery.AnnotationObjectsList;

			designMode = gallery.Map.IsDesignMode;

			document = new XmlDocument();

			// With no resolver, external DTDs and entities referenced by the file are not fetched
			// while parsing.
			document.XmlResolver = null;

			maxLevel = -1;

			mapsDirectory = ProductInfo.GetSubdirectory(@"Extensions\Maps");
		}

		public int MaxLevel
		{
			get
			{
				return maxLevel;
			}
		}

		/// <summary>
		/// Skipped in design mode; otherwise the candidate is written to path even when the file is
		/// absent, and only the return value says whether it exists.
		/// </summary>
		private bool TryStartupPath(string fileName, ref string path)
		{
			if (designMode)
			{
				return false;
			}

			path = MapGallery.CombineWithStartupPath(fileName);

			return File.Exists(path);
		}

		/// <summary>
		/// Looks under the Library folder of the maps directory, keeping any relative folders in
		/// fileName, e.g. a\b.svg becomes &lt;maps&gt;\Library\a\b.svg.
		/// </summary>
		private bool TryLibraryPath(string fileName, ref string path)
		{
			if (mapsDirectory == null)
			{
				return false;
			}

			path = Path.Combine(mapsDirectory, Path.Combine("Library", fileName));

			return File.Exists(path);
		}

		/// <summary>
		/// Last fallback: keeps only the part after the final backslash and looks for it beside the
		/// startup path; names without a backslash are not tried here.
		/// </summary>
		private bool TryFileNameOnly(string fileName, ref string path)
		{
			int index = fileName.LastIndexOf('\\');

			if (index >= 0)
			{
				path = MapGallery.CombineWithStartupPath(fileName.Substring(index + 1));

				return File.Exists(path);
			}

			return false;
		}

		/// <summary>
		/// Tries candidates in order and stops at the first hit: a rooted path is returned
		/// unchecked, then the startup path, the library folder and the bare file name. For
		/// maps\world.svg the checks are startup\maps\world.svg,
		/// &lt;maps&gt;\Library\maps\world.svg and startup\world.svg; null means none exists.
		/// </summary>
		public string ResolveFilePath(string A_0)
		{
			string path = A_0;

			bool found = Path.IsPathRooted(A_0);

			if (!found)
			{
				found = TryStartupPath(A_0, ref path);
			}

			if (!found)
			{
				found = TryLibraryPath(A_0, ref path);
			}

			if (!found)
			{
				found = TryFileNameOnly(A_0, ref path);
			}

			return found ? path : null;
		}

		/// <summary>
		/// Expects a path that StreamReader can open, such as one from ResolveFilePath; the
		/// returned collection is the elements field set by BuildElements.
		/// </summary>
		public MapElementCollection Load(string A_0)
		{
			LoadDocument(A_0);

			return elements;
		}

		/// <summary>
		/// Until the svg start tag is seen, characters that may begin &lt;svg or PUBL are held in
		/// buffer instead of being written, so a completed match can be rewritten or dropped;
		/// afterwards every character is copied unchanged.
		/// </summary>
		private void LoadDocument(object source)
		{
			MemoryStream memoryStream = new MemoryStream();

			try
			{
				StreamWriter writer = new StreamWriter(memoryStream);

				StreamReader streamReader = new StreamReader((string)source);

				int read = 0;

				char[] current = new char[1];

				char[] buffer = new char[3];

				int count = 0;

				// inHeader ends at the svg tag; skipping is true while text after PUBL is
				// discarded; buffering is true while buffer holds a partial match.
				bool inHeader = true;

				bool skipping = false;

				bool buffering = false;

				while (true)
				{
					// At end of file Read returns 0 and leaves current holding the previous
					// character, which the header branch sees once more before loading.
					read = streamReader.Read(current, 0, 1);

					if (inHeader)
					{
						if (skipping)
						{
							// The closing bracket or angle is itself written below, so the DOCTYPE
							// keeps its delimiter, e.g. <!DOCTYPE svg PUBLIC "x" "y"> becomes
							// <!DOCTYPE svg >.
							if (current[0] == '[' || current[0] == '>')
							{
								skipping = false;
							}
						}
						else
						{
							char c = current[0];

							switch (c)
							{
							case '<':
							case 'P':
								// A new '<' or 'P' while a match is pending flushes the pending
								// text, and the new character is then written directly instead of
								// starting a match.
								if (buffering)
								{
									buffering = FlushBuffer(ref writer, ref count, ref buffer);
								}
								else
								{
									buffer[0] = c;

									count = 1;

									buffering = true;
								}
								break;
							case 'U':
								if (buffering)
								{
									if (buffer[0] == 'P')
									{
										buffer[1] = 'U';

										count = 2;
									}
									else
									{
										buffering = FlushBuffer(ref writer, ref count, ref buffer);
									}
								}
								break;
							case 'B':
								if (buffering)
								{
									if (buffer[0] == 'P' && buffer[1] == 'U')
									{
										buffer[2] = 'B';

										count = 3;
									}
									else
									{
										buffering = FlushBuffer(ref writer, ref count, ref buffer);
									}
								}
								break;
							case 'L':
								if (buffering)
								{
									// Only the exact sequence PUBL starts skipping: count is
									// zeroed first so FlushBuffer discards PUB, and the L is not
									// written because skipping is now set.
									if (buffer[0] == 'P' && buffer[1] == 'U' && buffer[2] == 'B')
									{
										count = 0;

										skipping = true;
									}

									buffering = FlushBuffer(ref writer, ref count, ref buffer);
								}
								break;
							case 'S':
							case 's':
								if (buffering)
								{
									// The s, v and g cases accept either case but store lowercase,
									// so <SVG is written as <sv followed by the original last
									// letter.
									if (buffer[0] == '<')
									{
										buffer[1] = 's';

										count = 2;
									}
									else
									{
										buffering = FlushBuffer(ref writer, ref count, ref buffer);
									}
								}
								break;
							case 'V':
							case 'v':
								if (buffering)
								{
									if (buffer[0] == '<' && buffer[1] == 's')
									{
										buffer[2] = 'v';

										count = 3;
									}
									else
									{
										buffering = FlushBuffer(ref writer, ref count, ref buffer);
									}
								}
								break;
							case 'G':
							case 'g':
								if (buffering)
								{
									if (buffer[0] == '<' && buffer[1] == 's' && buffer[2] == 'v')
									{
										skipping = false;

										inHeader = false;

										// WriteSvgTag writes the held <sv, the g and the rest of
										// the tag itself; continue skips the write below so the g
										// is not written twice.
										buffering = WriteSvgTag(current, ref streamReader, ref writer, ref count, ref buffer);

										continue;
									}

									buffering = FlushBuffer(ref writer, ref count, ref buffer);
								}
								break;
							default:
								if (buffering)
								{
									buffering = FlushBuffer(ref writer, ref count, ref buffer);
								}
								break;
							}
						}
					}

					// Parsing and element building happen only after the whole file is copied; the
					// seek is needed because writing left the stream at its end.
					if (read == 0)
					{
						writer.Flush();

						memoryStream.Seek(0L, SeekOrigin.Begin);

						document.Load(memoryStream);

						BuildElements();

						return;
					}

					// Held and skipped characters are not written here; held ones reach the stream
					// later through FlushBuffer or WriteSvgTag.
					if (!skipping && !buffering)
					{
						writer.Write(current, 0, read);
					}
				}
			}
			catch (DirectoryNotFoundException)
			{
				// In design mode missing files and directories are ignored, so Load returns the
				// previous elements; at run time the exception is replaced by one naming the
				// source.
				if (!designMode)
				{
					throw new DirectoryNotFoundException("The directory name you are trying to load " + (string)source + " was not found.");
				}
			}
			catch (FileNotFoundException)
			{
				if (!designMode)
				{
					throw new FileNotFoundException("The file name you are trying to load " + (string)source + " was not found.");
				}
			}
			catch (XmlException ex)
			{
				// Parse errors become MapSourceException only at run time; in design mode they are
				// swallowed like missing files.
				HandleInvalidDocument(memoryStream);

				if (!designMode)
				{
					throw new MapSourceException("The file you are trying to load " + (string)source + " is not a valid map file. " + ex.Message);
				}
			}
			catch (ArgumentException)
			{
				// ArgumentException is swallowed in both modes, for example one raised by
				// StreamReader for an invalid path.
				HandleInvalidDocument(memoryStream);
			}
		}

		/// <summary>
		/// Writes whatever partial match is held, clears it and returns false so callers can assign
		/// the result to buffering in one step.
		/// </summary>
		private bool FlushBuffer(ref StreamWriter writer, ref int count, ref char[] buffer)
		{
			if (count > 0)
			{
				writer.Write(buffer, 0, count);
			}

			count = 0;

			buffer[0] = buffer[1] = buffer[2] = '\0';

			return false;
		}

		/// <summary>
		/// Writes the held &lt;sv and the g, reads up to and including the next '&gt;', and writes
		/// that text with every xmlns attribute removed, so parsed elements carry no namespace. If
		/// the file ends first, the partial tag is written as read. Always returns false.
		/// </summary>
		private bool WriteSvgTag(char[] current, ref StreamReader streamReader, ref StreamWriter writer, ref int count, ref char[] buffer)
		{
			bool result = FlushBuffer(ref writer, ref count, ref buffer);

			writer.Write(current, 0, current.Length);

			char[] chars = new char[1];

			StringBuilder tag = new StringBuilder();

			do
			{
				if (streamReader.Read(chars, 0, 1) == 0)
				{
					writer.Write(tag.ToString());

					return result;
				}

				tag.Append(chars);
			}
			while (chars[0] != '>');

			string text = tag.ToString();

			string output = "";

			// Each pass keeps the text before an xmlns attribute and resumes at the next space or
			// '>', e.g. ' width="2" xmlns="u">' becomes ' width="2" >'.
			int start = text.IndexOf("xmlns");

			int position = 0;

			while (start != -1)
			{
				int end = text.IndexOf(' ', start);

				if (end == -1)
				{
					end = text.IndexOf(">", start);
				}

				output += text.Substring(position, start - position);

				if (end != -1)
				{
					position = end;
				}

				start = text.IndexOf("xmlns", position);
			}

			output += text.Substring(position);

			writer.Write(output);

			return result;
		}

		private void HandleInvalidDocument(MemoryStream A_0)
		{
		}

		/// <summary>
		/// The gallery's annotation list is cleared first because ReadNodes adds the new shapes to
		/// it. If no svg element is found, the result is an empty collection and maxLevel stays -1.
		/// </summary>
		private void BuildElements()
		{
			elements = new MapElementCollection(gallery);
			((CollectionBase)annotations).Clear();

			maxLevel = -1;

			reader = new SvgMapReader(gallery);

			ArrayList arrayList = new ArrayList();

			if (ReadRoot(arrayList))
			{
				elements.AddRange((MapElement[])arrayList.ToArray(typeof(MapElement)));

				elements.SetMaxDetailFlags(maxLevel);
			}
		}

		/// <summary>
		/// Root sections get parent index -1 and level 0, and their annotations go straight into
		/// the gallery's list.
		/// </summary>
		private bool ReadRoot(ArrayList A_0)
		{
			XmlNode xmlNode = reader.FindSvgElement(document);

			if (xmlNode != null)
			{
				ReadNodes(A_0, (AnnotationListBase)annotations, xmlNode, -1, 0);

				return true;
			}

			return false;
		}

		/// <summary>
		/// Always throws; the message names the region by the node's trimmed InnerText, so each
		/// check that calls it ends the load at that node.
		/// </summary>
		private void ThrowSourceError(XmlNode A_0, string A_1)
		{
			string text = "\r\nRegion Name : " + A_0.InnerText.Trim() + "\r\n" + A_1;

			throw new MapSourceException(text);
		}

		/// <summary>
		/// Shape and text children of parent become standalone annotations in target. Any other
		/// child with children is a section: its direct shapes, text and up to two g subgroups are
		/// gathered into a shape and a label, and CreateElement records it in list. A section whose
		/// g child contains another g is a parent region whose children are read recursively into
		/// its own group.
		/// </summary>
		private void ReadNodes(ArrayList list, AnnotationListBase target, XmlNode parent, int parentIndex, int level)
		{
			AnnotationObject textObject = null;

			AnnotationObject shapeObject = null;

			AnnotationGroup sectionGroup = null;

			AnnotationGroup shapeGroup = null;

			AnnotationGroup textGroup = null;

			bool textWithPath = false;

			string text = null;

			XmlNode nestedNode = null;

			ViewMode mode = ViewMode.Tertiary;

			// The element name comes from the nearest g seen so far at this level, starting with
			// parent's own id, and is not reset after an element is created.
			string id = reader.GetElementId(parent);

			foreach (XmlNode node in parent.ChildNodes)
			{
				if (node.NodeType == XmlNodeType.SignificantWhitespace)
				{
					continue;
				}

				if (SvgMapReader.IsEqualIgnoreCase(node.Name, "G", gallery.Culture))
				{
					id = reader.GetElementId(node);
				}

				bool nested = false;

				string name = node.Name.ToUpper(System.Globalization.CultureInfo.InvariantCulture);

				if (name == "POLYLINE" || name == "POLYGON")
				{
					target.Add(reader.ReadPolyline(node));

					continue;
				}

				if (name == "PATH")
				{
					target.Add(reader.ReadPath(node));

					continue;
				}

				if (name == "LINE")
				{
					target.Add(reader.ReadLine(node));

					continue;
				}

				if (name == "RECT")
				{
					target.Add(reader.ReadRectangle(node));

					continue;
				}

				if (name == "TEXT")
				{
					// Saved and restored so a loose label does not change the name and view mode
					// used for the next section.
					string savedText = text;

					ViewMode savedMode = mode;

					AnnotationText item = reader.ReadTextAnnotation(node, out text, out mode);

					target.Add(item);

					text = savedText;

					mode = savedMode;

					continue;
				}

				if (!node.HasChildNodes)
				{
					continue;
				}

				// groupCount starts at -1, so the first g child is 0 and a third one reaches 2 and
				// fails.
				int groupCount = -1;

				bool groupHasText = false;

				foreach (XmlNode child in node.ChildNodes)
				{
					if (child.NodeType == XmlNodeType.SignificantWhitespace)
					{
						continue;
					}

					string childName = child.Name.ToUpper(System.Globalization.CultureInfo.InvariantCulture);

					if (childName == "LINE" || childName == "POLYLINE" || childName == "POLYGON" || childName == "PATH" || childName == "RECT")
					{
						// A section may hold one shape outside groups; a second one, or one after
						// a shape group, fails.
						if (shapeObject != null || shapeGroup != null)
						{
							ThrowSourceError(node, "More than one Polygon not within a Group");

							continue;
						}

						AnnotationObject shape = null;

						if (childName == "PATH")
						{
							shape = reader.ReadPath(child);
						}
						else if (childName == "POLYLINE" || childName == "POLYGON")
						{
							shape = reader.ReadPolyline(child);
						}
						else if (childName == "LINE")
						{
							shape = reader.ReadLine(child);
						}
						else if (childName == "RECT")
						{
							shape = reader.ReadRectangle(child);
						}

						// Only a result of exactly AnnotationGroup is kept as shapeGroup;
						// subclasses count as single objects.
						if (shape != null && shape.GetType() == typeof(AnnotationGroup))
						{
							shapeGroup = (AnnotationGroup)shape;
						}
						else
						{
							shapeObject = shape;
						}
					}
					else if (childName == "TEXT")
					{
						if (textObject != null)
						{
							ThrowSourceError(node, "More than one Text not within a Group");
						}
						else
						{
							textObject = reader.ReadTextAnnotation(child, out text, out mode);
						}
					}
					else if (childName == "G")
					{
						groupCount++;

						bool hadNested = nested;

						bool hasText = false;

						// Once a nested g and text have both been found, later g children are not
						// scanned; nestedNode keeps the last g child that contains a g.
						if (!nested || !groupHasText)
						{
							foreach (XmlNode grandChild in child)
							{
								if (SvgMapReader.IsEqualIgnoreCase(grandChild.Name, "TEXT", gallery.Culture))
								{
									hasText = groupHasText = true;
								}

								if (SvgMapReader.IsEqualIgnoreCase(grandChild.Name, "G", gallery.Culture))
								{
									nested = true;

									nestedNode = child;
								}
							}
						}

						// A new sectionGroup is made for every g child; only the one from the last
						// g is used when the section is nested.
						sectionGroup = new AnnotationGroup();

						if (groupCount > 1)
						{
							ThrowSourceError(node, "Too Many Groups for one Section");
						}

						// Members are read into a group when no nested g has been seen, or when
						// this g holds text; a g with text becomes the label group, otherwise the
						// shape group.
						if (!(hadNested || nested) || groupHasText)
						{
							AnnotationGroup annotationGroup;

							if (hasText || groupHasText)
							{
								textGroup = new AnnotationGroup();

								annotationGroup = textGroup;

								groupHasText = false;
							}
							else
							{
								shapeGroup = new AnnotationGroup();

								annotationGroup = shapeGroup;
							}

							bool groupTextRead = false;

							foreach (XmlNode item in child)
							{
								if (item.NodeType == XmlNodeType.SignificantWhitespace)
								{
									continue;
								}

								string itemName = item.Name.ToUpper(System.Globalization.CultureInfo.InvariantCulture);

								if (itemName == "LINE")
								{
									annotationGroup.List.Add(reader.ReadLine(item));
								}
								else if (itemName == "POLYLINE" || itemName == "POLYGON")
								{
									annotationGroup.List.Add(reader.ReadPolyline(item));
								}
								else if (itemName == "PATH")
								{
									annotationGroup.List.Add(reader.ReadPath(item));
								}
								else if (itemName == "RECT")
								{
									annotationGroup.List.Add(reader.ReadRectangle(item));
								}
								else if (itemName == "TEXT")
								{
									if (groupTextRead)
									{
										ThrowSourceError(node, "More than one Text within a Group");
									}

									// The extra true argument is used only for text inside a
									// group, and textWithPath marks the element created from this
									// section.
									AnnotationText textAnnotation = reader.ReadTextAnnotation(item, out text, out mode, true);

									annotationGroup.List.Add(textAnnotation);

									groupTextRead = true;

									textWithPath = true;
								}
							}
						}

						// A second g is allowed only when label text has been read by then.
						if (groupCount == 1 && text == null)
						{
							ThrowSourceError(node, "Too Many Groups and no Text");
						}
					}
				}

				// Nested section: its geometry is sectionGroup, filled by the recursive call, its
				// label is the text object or text group, and textWithPath is forced on.
				if (nested)
				{
					if (textGroup == null && textObject == null)
					{
						ThrowSourceError(node, "Missing Text for Group");
					}

					textWithPath = true;

					if (textObject == null && textGroup != null)
					{
						textObject = textGroup;
					}

					int index = CreateElement(list, id, text, sectionGroup, textObject, parentIndex, level, ref textWithPath, ref mode);

					target.Add(sectionGroup);

					if (textObject != null)
					{
						target.Add(textObject);
					}

					// Children go into sectionGroup.List with this element's list index as parent
					// index; bounds are recalculated afterwards so they include the children.
					ReadNodes(list, sectionGroup.List, nestedNode, index, level + 1);

					sectionGroup.RecalcBounds();

					if (textGroup != null)
					{
						textGroup.RecalcBounds();
					}

					textGroup = null;

					shapeGroup = null;

					textObject = null;

					shapeObject = null;

					text = null;
				}
				else
				{
					// Leaf section: both a shape and a label are required, a group is preferred
					// over a single object for each, and the shape is added to target before the
					// label.
					bool hasShape = shapeGroup != null || shapeObject != null;

					bool hasLabel = textGroup != null || textObject != null;

					if (!hasShape || !hasLabel)
					{
						string message = "Missing ";

						if (hasShape)
						{
							message += "Text ";
						}
						else
						{
							message += "Polygon ";
						}

						ThrowSourceError(node, message + "within a Group");
					}

					if (hasShape && hasLabel)
					{
						CreateElement(list, id, text, shapeGroup != null ? shapeGroup : shapeObject, textGroup != null ? textGroup : textObject, parentIndex, level, ref textWithPath, ref mode);

						if (shapeGroup != null)
						{
							shapeGroup.RecalcBounds();
						}

						if (textGroup != null)
						{
							textGroup.RecalcBounds();
						}

						target.Add(shapeGroup != null ? shapeGroup : shapeObject);

						target.Add(textGroup != null ? textGroup : textObject);

						textGroup = null;

						shapeGroup = null;

						textObject = null;

						shapeObject = null;

						text = null;
					}
				}
			}
		}

		/// <summary>
		/// Returns the element's index from ArrayList.Add, which children use as parentIndex. For
		/// example two root sections get indices 0 and 1; if the second is nested, its children get
		/// parent index 1 and level 1, and maxLevel becomes 1.
		/// </summary>
		private int CreateElement(ArrayList list, string id, string text, AnnotationObject shape, AnnotationObject label, int parentIndex, int level, ref bool textWithPath, ref ViewMode mode)
		{
			MapElement element = new MapElement(gallery, gallery.Culture);

			element.AnnotationObject = shape;

			element.TextInternal = label;

			element.ParentIndex = parentIndex;

			element.ElementFont = mode;

			if (mode == ViewMode.Secondary)
			{
				element.SvgFont = element.FontInternal;
			}

			// mode and textWithPath are passed by ref so the caller's state is reset here for the
			// next section; mode returns to Tertiary.
			mode = ViewMode.Tertiary;

			// A g id takes precedence; the label text is the name only when no id was found.
			if (id != null)
			{
				element.Name = id;

				element.OriginalSvgText = id;
			}
			else
			{
				element.Name = text;

				element.OriginalSvgText = text;
			}

			element.TextWithPath = textWithPath;

			textWithPath = false;

			element.LevelInternal = level;

			maxLevel = Math.Max(maxLevel, level);

			return list.Add(element);
		}
	}
}
