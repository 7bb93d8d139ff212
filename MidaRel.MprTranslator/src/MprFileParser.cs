/*
 * Turns MPR files into an XML model. Each path is read line by line into code/value blocks, and
 * each file becomes a Panel with size, grain, edge, name, material, machining and outline-milling
 * data. The panels are then converted to a Root and serialized. Within one file parse, two
 * collections carry state between steps: a variable dictionary built from the H and variable
 * blocks, and contour vertex lists keyed by contour number. Machining blocks read the contour
 * lists and remove the ones they use. So the order matters: variables and contours first, panel
 * size next (depths use Thickness), then machinings, then the outline check on the remaining
 * contours.
 */
namespace MidaRel.MprTranslator
{
	using System;
	using System.Linq;
	using System.IO;
	using System.Collections.Generic;

	using MidaRel.ImportXmlCommon;
	using MidaRel.ImportXmlCommon.Bravevia;

	using MidaRel.MprTranslator.Model;
	using MidaRel.MprTranslator.Helper;
	using MidaRel.BanTranslator.Model;
	using MidaRel.BanTranslator.Helper;
	using MidaRel.BanTranslator.Technologies;
	using Panel = MidaRel.BanTranslator.Model.Panel;
	using Machining = MidaRel.BanTranslator.Model.Machining;
		
	/// <summary>
	/// Holds no fields, so every call works only on its arguments and separate calls share no
	/// state.
	/// </summary>
	public class MprFileParser
	{
		/// <summary>
		/// 转换预制板.mpr文件为XML
		/// </summary>
		/// <param name="mprFileNames">预制板mpr文件的完整路径</param>
		/// <param name="xmlFileName">目标模型的XML文件名</param>
		/// <returns>操作成功或失败</returns>
		public bool ToXml(string[] mprFileNames, string xmlFileName)
		{
			// A missing file throws FileNotFoundException here, before any XML is written.
			Panel[] panels = ToPanels(mprFileNames);
			Root root = ToRoot(panels);
			
			// Save returns true whenever it returns, so this method yields true or ends with an
			// exception.
			return Save(xmlFileName, root);
		}
		
		private Root ToRoot(Panel[] panels)
		{
			// The whole panel array goes to PanelHelper in a single call, which builds the root
			// model.
			PanelHelper helper = new PanelHelper();
            
			return helper.ToBraveViaModel(panels);
		}
		
		/// <summary>
		/// 保存为XML文件
		/// </summary>
		/// <param name="fileName">xml文件全名</param>
		/// <param name="root">目标模型</param>
		/// <returns>执行成功返回true</returns>
		private bool Save(string fileName, Root root)
		{
			XmlHelper.SaveToXml(fileName, root, typeof(Root));
			
			// The result does not depend on what SaveToXml did; any failure there can only show up
			// as an exception.
			return true;
		}
		
		private Panel[] ToPanels(string[] mprFileNames)
		{
			// The result has one Panel per path, in input order; an empty path array gives an
			// empty panel array.
			Panel[] panels = new Panel[mprFileNames.Length];
			for (int i = 0; i < mprFileNames.Length; i++)
			{
				panels[i] = ParseToPanel(mprFileNames[i]);
			}
			
			return panels;
		}
		
		/// <summary>
		/// Builds one Panel from one file in two phases. First it splits the file into MprElement
		/// blocks. Then it reads those blocks in a fixed order: variables, contours, size and name,
		/// then machinings, and finally the outer outline.
		/// </summary>
		private Panel ParseToPanel(string mprFileName)
		{
			if (!File.Exists(mprFileName))
			{
				throw new FileNotFoundException(mprFileName);
			}
			
			// 板件实体类，返回值
			Panel panel = new Panel();
			// 预制板mpr文件中相关信息块
			MprElement mprElement = new MprElement(BlockFlag.H, string.Empty); 
			// 预制板mpr文件中相关块部件对应的数据位置
			string positionId = string.Empty;
			// 预制板mpr文件中的相关信息块List
			List<MprElement> mprElementList = new List<MprElement>(); 
			
			// The file name without extension becomes the PID, which SetPanelNameAndMaterial also
			// uses as the fallback name.
			panel.PID = FileHelper.GetFileNameNoExtension(mprFileName);
			panel.FilePath = mprFileName;
			using (MprCodeValueReader mprReader = new MprCodeValueReader(mprFileName))
			{
				// The reader is advanced once before the loop, so Code and Value already hold the
				// first entry when IsNotEOF is first tested.
				mprReader.Next();
				
				while (mprReader.IsNotEOF)
				{
					var code = mprReader.Code;
					// A code starting with '<' closes the current block and opens a new one. The
					// three characters after '<' are parsed as a BlockFlag, so a code shorter than
					// four characters makes Substring throw.
					if (code.StartsWith("<"))
					{
						// The element created before the loop has BlockFlag.H, so any lines before
						// the first marker collect into it as the header block.
						mprElementList.Add(mprElement);
						mprElement = new MprElement((BlockFlag)Enum.Parse(typeof(BlockFlag), mprReader.Code.Substring(1, 3)), string.Empty);
					}
					else if (code.StartsWith("[0"))
					{
						// A "[0" marker starts the variable block; its later lines become
						// variables that GetMprVal can look up by name.
						mprElementList.Add(mprElement);
						mprElement = new MprElement(BlockFlag.Variable, string.Empty);
					}
					else if (code.StartsWith("]"))
					{
						// A "]" code only stores the contour number and starts no block. Every
						// following "$E" element takes that number until the next "]", so all of
						// them add points to the same vertex list.
						positionId = mprReader.Code.Remove(0, 1);
					}
					else if (code.StartsWith("$E"))
					{
						mprElementList.Add(mprElement);
						// Each "$E" starts a separate contour element holding the data for one
						// point.
						mprElement = new MprElement(BlockFlag.Contour, positionId);
					}
					else if (code.Length > 0)
					{
						// Any other non-empty code is an item of the current block; entries with
						// an empty code are dropped.
						mprElement.AddItemAndValue(mprReader.Code, mprReader.Value);
					}
					
					mprReader.Next();
				}
			}
			
			// The last block has no closing marker, so it is added after the reader is exhausted.
			mprElementList.Add(mprElement);
			
			var valuePairs = new Dictionary<string, string>();
			var tempElement = mprElementList.Find(m => m.BlockID == BlockFlag.H);
			// Header items are merged first, so the variable block's values append to them rather
			// than replace them.
			valuePairs = GetVariables(tempElement, valuePairs);
			SetPanelGrain(tempElement, valuePairs, panel);
			
			tempElement = mprElementList.Find(m => m.BlockID == BlockFlag.Variable);
			valuePairs = GetVariables(tempElement, valuePairs);
			// Contours are built before any machining is read, because the 105, 113 and 181 blocks
			// refer to contour points by "number:index" and remove the lists they use.
			var contoures = mprElementList.FindAll(m => m.BlockID == BlockFlag.Contour);
			var vertexesList = new Dictionary<string, List<PolylineVertex>>();
			GetContoures(contoures, valuePairs, vertexesList);
			
			// Find returns only the first block of each kind, so a second 106, 100 or 101 block is
			// ignored.
			tempElement = mprElementList.Find(m => m.BlockID == BlockFlag.ID106);
			SetPanelEdges(tempElement, valuePairs, panel);
			tempElement = mprElementList.Find(m => m.BlockID == BlockFlag.ID100);
			// Length, width and thickness must be set before the machining loop, since drill Z and
			// groove depth are computed from panel.Thickness.
			SetPanelLenWidthHeight(tempElement, valuePairs, panel);
			tempElement = mprElementList.Find(m => m.BlockID == BlockFlag.ID101);
			SetPanelNameAndMaterial(tempElement, panel);
				
			foreach (var m in mprElementList)
			{
				// Because && binds tighter than ||, this skips any ID123 block, plus any block
				// whose EN item equals "0".
				if (m.BlockID == BlockFlag.ID123 || (m.ItemAndValues.Keys.Contains("EN")) && (m.ItemAndValues["EN"] == "0"))
				{
					continue;
				}
				
				// GetMachining returns null for block kinds it does not map (header, variable,
				// contour, size and similar blocks), so those add nothing.
				var machining = GetMachining(m, valuePairs, vertexesList, panel);
				if (machining != null)
				{
					panel.Machines.AddRange(machining);
				}
			}
			
			// Only the first list the dictionary yields is checked, after machinings have removed
			// the contours they used, and it needs at least five vertices.
			if (vertexesList.Count > 0 && vertexesList.Values.ToList()[0].Count > 4)
			{
				var vertexes = vertexesList.Values.ToList()[0];
				double vertexMaxX = vertexes.Max(v => v.Position.X);
				double vertexMinX = vertexes.Min(v => v.Position.X);
				double vertexMaxY = vertexes.Max(v => v.Position.Y);
				double vertexMinY = vertexes.Min(v => v.Position.Y);
				double vertexLength = Math.Abs(vertexMaxX - vertexMinX);
				double vertexWidth = Math.Abs(vertexMaxY - vertexMinY);
                // The contour is taken as the panel outline only if its bounding box matches
                // Length and Width within 1 unit. For example, X spanning 0..600 and Y 0..400
                // passes for a 600×400 panel, but a 598-wide span does not.
                if (Math.Abs(vertexLength - panel.Length) < 1 && Math.Abs(vertexWidth - panel.Width) < 1)
                {
                    panel.Vertexes = vertexes;
                    var millings = PanelVertexesToMillings(panel);
                    panel.Millings.AddRange(millings);
                }
			}

			return panel;
		}
		
		/// <summary>
		/// Copies the raw MA text of the header block into Grain; it does no variable lookup.
		/// </summary>
		private void SetPanelGrain(MprElement mprElement, Dictionary<string, string> valuePairs, Panel panel)
		{
			if (mprElement == null || mprElement.BlockID != BlockFlag.H)
			{
				return;
			}
			
			var itemAndValue = mprElement.ItemAndValues.FirstOrDefault(c => c.Key == "MA");
			// The default KeyValuePair key is null, so this test is true only when FirstOrDefault
			// actually found an MA item.
			if (itemAndValue.Key != default(KeyValuePair<string, string>).Key)
			{
				panel.Grain = itemAndValue.Value;
			}
		}
		
		/// <summary>
		/// DK sets a single edge-thickness string and KM sets the edge material. When an item
		/// repeats, the last one wins.
		/// </summary>
		private void SetPanelEdges(MprElement mprElement, Dictionary<string, string> valuePairs, Panel panel)
		{
			if (mprElement == null || mprElement.BlockID != BlockFlag.ID106)
			{
				return;
			}
			
			foreach (var itemAndValue in mprElement.ItemAndValues)
			{
				switch (itemAndValue.Key)
				{
					case "DK":
					{
						double thickness = 0;
						// Only a plain variable name is looked up here, not an expression. A value
						// such as "A+B" fails TryParse and leaves thickness at 0, which is stored
						// as "0".
						if (valuePairs.Keys.Contains(itemAndValue.Value))
						{
							double.TryParse(valuePairs[itemAndValue.Value], out thickness);
						}
						else
						{
							double.TryParse(itemAndValue.Value, out thickness);
						}
						
						panel.EdgeFBLR = thickness.ToString();
						break;
					}
					case "KM":
					{
						panel.EdgeMaterial = itemAndValue.Value;
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// LA, BR and DI become Length, Width and Thickness. Each value is resolved either as a
		/// variable name or as a literal. A failed TryParse writes 0 into the field, so a bad value
		/// clears an earlier one.
		/// </summary>
		private void SetPanelLenWidthHeight(MprElement mprElement, Dictionary<string, string> valuePairs, Panel panel)
		{
			if (mprElement == null || mprElement.BlockID != BlockFlag.ID100)
			{
				return;
			}
			
			foreach (var itemAndValue in mprElement.ItemAndValues)
			{
				switch (itemAndValue.Key)
				{
					case "LA":
					{
						if (valuePairs.Keys.Contains(itemAndValue.Value))
						{
							double.TryParse(valuePairs[itemAndValue.Value], out panel.Length);
						}
						else
						{
							double.TryParse(itemAndValue.Value, out panel.Length);
						}
						
						break;
					}
					case "BR":
					{
						if (valuePairs.Keys.Contains(itemAndValue.Value))
						{
							double.TryParse(valuePairs[itemAndValue.Value], out panel.Width);
						}
						else
						{
							double.TryParse(itemAndValue.Value, out panel.Width);
						}
						
						break;
					}
					case "DI":
					{
						if (valuePairs.Keys.Contains(itemAndValue.Value))
						{
							double.TryParse(valuePairs[itemAndValue.Value], out panel.Thickness);
						}
						else
						{
							double.TryParse(itemAndValue.Value, out panel.Thickness);
						}
						
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// KM or KAT items give both name and material from the same text; if several are present,
		/// the last one wins.
		/// </summary>
		private void SetPanelNameAndMaterial(MprElement mprElement, Panel panel)
		{
			if (mprElement == null || mprElement.BlockID != BlockFlag.ID101)
			{
				return;
			}
			
			foreach (var itemAndValue in mprElement.ItemAndValues)
			{
				switch (itemAndValue.Key)
				{
					case "KM":
					case "KAT":
					{
						var tempPanelName = GetPanelName(itemAndValue.Value);
						// A parsed name shorter than two characters falls back to the PID taken
						// from the file name.
						panel.Name = tempPanelName.Length < 2 ? panel.PID : tempPanelName;
						panel.Material = GetPanelMaterial(itemAndValue.Value);
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Takes the text before the first comma, splits it on ';', uses the second piece if there
		/// is one, and strips spaces and hyphens. For example, "A;Side - 1,x" gives "Side1".
		/// </summary>
		private string GetPanelName(string codeValue)
		{
			var splitTexts = codeValue.Split(',')[0].Split(';');
			var panelName = splitTexts.Length > 1 ? splitTexts[1] : splitTexts[0];
			
			return panelName.Replace(" ", string.Empty).Replace("-", string.Empty);
		}
		
		/// <summary>
		/// Returns the text between the first and second colon of the first comma-separated piece
		/// that contains "Werkstoff:". For example, "n,Werkstoff:Oak" gives "Oak". An empty string
		/// means no such piece.
		/// </summary>
		private string GetPanelMaterial(string codeValue)
		{
			try
			{
				var mstTexts = codeValue.Split(',');
				foreach (var mstText in mstTexts)
				{
					if (mstText.Contains("Werkstoff:"))
					{
						return mstText.Split(':')[1];
					}
				}
			}
			catch (Exception)
			{
				// The panel material is not exists.					
			}
			
			return string.Empty;
		}
		
		/// <summary>
		/// 获取板件加工信息
		/// </summary>
		/// <param name="mprElement">板件元素块</param>
		/// <param name="valuePairs">键值对</param>
		/// <param name="vertexesList">轮廓点集</param>
		/// <param name="panel">板件加工信息</param>
		/// <returns>加工信息</returns>		
		private List<Machining> GetMachining(MprElement mprElement, Dictionary<string, string> valuePairs, Dictionary<string, List<PolylineVertex>> vertexesList, Panel panel)
		{
			// One Machining is created here. Its type and face come from the block kind, and the
			// rest is filled in by the helpers or the second switch below.
			var machining = new Machining();
			switch (mprElement.BlockID)
			{
				case BlockFlag.ID102:
				{
					machining.Type = (int)MachiningType.Drill;
					machining.Face = (int)MachineFace.PlusZ;
					// A 102 drill starts on the top face at Z = Thickness; a BM of LSU or LSLU
					// later moves it to the bottom face at Z 0.
					machining.Z = panel.Thickness;
					break;
				}
				case BlockFlag.ID103:
				{
					machining.Type = (int)MachiningType.DrillHorizontal;
					break;
				}
				case BlockFlag.ID105:
				{
					machining.Type = (int)MachiningType.Groove;
					machining.Face = (int)MachineFace.PlusZ;
					break;
				}
				case BlockFlag.ID109:
				case BlockFlag.ID112:
				{
					machining.Type = (int)MachiningType.Pocket;
					machining.Face = (int)MachineFace.PlusZ;
					break;
				}
				case BlockFlag.ID113:
				{
					machining.Type = (int)MachiningType.Groove;
					machining.Face = (int)MachineFace.MinusZ;
					break;
				}
				case BlockFlag.ID131:
				{
					machining.Type = (int)MachiningType.Drill;
					machining.Face = (int)MachineFace.MinusZ;
					break;
				}
				case BlockFlag.ID151:
				{
					machining.Type = (int)MachiningType.Pocket;
					machining.Face = (int)MachineFace.MinusZ;
					break;
				}
				case BlockFlag.ID123:
				{
					machining.Type = (int)MachiningType.Groove;
					break;
				}
				case BlockFlag.ID181:
				{
					machining.Type = (int)MachiningType.Groove;
					machining.Face = (int)MachineFace.PlusZ;
					break;
				}
				default:
				{
					// Unmapped block kinds return null, which the caller treats as "no machining".
					return null;
				}
			}
			
			// Each helper returns an empty list unless the block is one of its own kinds. For 102,
			// 103, 112 and 151 the helper's list is the whole result, because the switch below has
			// no case for them.
			var tempMachinings = new List<Machining>();
			tempMachinings.AddRange(UpdateMachiningFor102And103(machining, mprElement, valuePairs));
			tempMachinings.AddRange(UpdateMachiningFor112And151(machining, mprElement, valuePairs));
			switch (mprElement.BlockID)
			{
				case BlockFlag.ID105:
				case BlockFlag.ID113:
				{
					// Holds the "contour:index" pair from EA. EE first copies the vertices of the
					// EA contour before replacing the pair with its own, so this relies on EA
					// coming before EE in the block.
					string[] enndPolyline = null;
					foreach (var kvp in mprElement.ItemAndValues)
					{
						int startIndex = -1;
						switch (kvp.Key)
						{
							case "EA":
							{
								// For example, "1:3" selects vertex 3 of contour "1" as the start
								// point. A missing contour key or index out of range throws.
								enndPolyline = kvp.Value.Split(':');
								int.TryParse(enndPolyline[1], out startIndex);
								machining.X = vertexesList[enndPolyline[0]][startIndex].Position.X;
								machining.Y = vertexesList[enndPolyline[0]][startIndex].Position.Y;
								break;
							}
							case "EE":
							{
								// The path copies every vertex of the EA contour. The EE contour
								// is then removed from vertexesList so it cannot later be taken as
								// the panel outline.
								machining.Vertexes.AddRange(vertexesList[enndPolyline[0]]);
								enndPolyline = kvp.Value.Split(':');
								int.TryParse(enndPolyline[1], out startIndex);
								machining.EndX = vertexesList[enndPolyline[0]][startIndex].Position.X;
								machining.EndY = vertexesList[enndPolyline[0]][startIndex].Position.Y;
								vertexesList.Remove(enndPolyline[0]);
								break;
							}
							case "ZA":
							{
								// '@' stands for the panel top on the 105 face and for 0 on the
								// 113 face. For example, with thickness 18, "@-5" becomes "18-5",
								// which evaluates to 13, giving a 105 depth of 18 − 13 = 5.
								var replaceText = mprElement.BlockID == BlockFlag.ID105 ? panel.Thickness.ToString() : "0";
								machining.Z = GetMprVal(valuePairs, kvp.Value.Replace("@", replaceText));
								if (mprElement.BlockID == BlockFlag.ID105)
								{
									machining.Depth = machining.Z < 0 ? panel.Thickness : panel.Thickness - machining.Z;
								}
								else
								{
									// For a 113 groove, Z itself is the depth, capped at the panel
									// thickness; for example, Z 25 on an 18 panel gives depth 18.
									machining.Depth = machining.Z > panel.Thickness ? panel.Thickness : machining.Z;
								}
								break;
							}
							case "EN":
							{
								machining.IsEnable = kvp.Value != "0";
								break;
							}
						}
					}
					
					tempMachinings.Add(machining);
					break;
				}
				case BlockFlag.ID109:
				{
					// For 109 pockets, each coordinate, depth and width may be a literal, a
					// variable or a simple expression, all resolved through GetMprVal.
					foreach (var itemAndValue in mprElement.ItemAndValues)
					{
						switch (itemAndValue.Key)
						{
							case "XA":
							{
								machining.X = GetMprVal(valuePairs, itemAndValue.Value);
								break;
							}
							case "YA":
							{
								machining.Y = GetMprVal(valuePairs, itemAndValue.Value);
								break;
							}
							case "XE":
							{
								machining.EndX = GetMprVal(valuePairs, itemAndValue.Value);
								break;
							}
							case "YE":
							{
								machining.EndY = GetMprVal(valuePairs, itemAndValue.Value);
								break;
							}
							case "TI":
							{
								machining.Depth = GetMprVal(valuePairs, itemAndValue.Value);
								break;
							}
							case "NB":
							{
								machining.Width = GetMprVal(valuePairs, itemAndValue.Value); 
								break;
							}
							case "EN":
							{
								machining.IsEnable = itemAndValue.Value != "0";
								break;
							}
						}
					}
					
					tempMachinings.Add(machining);
					break;
				}
				case BlockFlag.ID131:
				{
					// For 131 bottom drills, position, depth and diameter are read the same way.
					foreach (var itemAndValue in mprElement.ItemAndValues)
					{
						switch (itemAndValue.Key)
						{
							case "XA":
							{
								machining.X = GetMprVal(valuePairs, itemAndValue.Value);
								break;
							}
							case "YA":
							{
								machining.Y = GetMprVal(valuePairs, itemAndValue.Value);
								break;
							}
							case "TI":
							{
								machining.Depth = GetMprVal(valuePairs, itemAndValue.Value);
								break;
							}
							case "DU":
							{
								machining.Diameter = GetMprVal(valuePairs, itemAndValue.Value);
								break;
							}
							case "EN":
							{
								machining.IsEnable = itemAndValue.Value != "0";
								break;
							}
						}
					}
					
					tempMachinings.Add(machining);
					break;
				}
                case BlockFlag.ID123:
				{
                    foreach (var itemAndValue in mprElement.ItemAndValues)
                    {
                        var start = new Vector3();
                        double length = 0, width = 0, radius = 0, angle = 0;

                        switch (itemAndValue.Key)
                        {
                            case "XA":
                            {
                                start.X = GetMprVal(valuePairs, itemAndValue.Value);
                                break;
                            }
                            case "YA":
                            {
                                start.Y = GetMprVal(valuePairs, itemAndValue.Value);
                                break;
                            }
                            case "ZA":
                            {
                                start.Z = GetMprVal(valuePairs, itemAndValue.Value);
                                break;
                            }
                            case "TI":
                            {
								machining.Depth = GetMprVal(valuePairs, itemAndValue.Value);
                                break;
                            }
                            case "LA":
                            {
                                length = GetMprVal(valuePairs, itemAndValue.Value);
                                break;
                            }
                            case "BR":
                            {
                                width = GetMprVal(valuePairs, itemAndValue.Value);
                                break;
                            }
                            case "RD":
                            {
                                radius = GetMprVal(valuePairs, itemAndValue.Value);
                                if (width < radius * 2)
                                {
                                    radius = width / 2;
                                }
                                break;
                            }
                            case "WI":
                            {
                                angle = GetMprVal(valuePairs, itemAndValue.Value);
                                // The WI angle picks the side face within one degree: 90 gives +Y,
                                // 180 gives −X, 270 gives −Y, and any other angle gives +X.
                                if (Math.Abs(angle - 90) < 1)
                                {
                                    machining.Face = (int)MachineFace.PlusY;
                                }
								else if (Math.Abs(angle - 180) < 1)
								{
									machining.Face = (int)MachineFace.MinusX;
								}
								else if (Math.Abs(angle - 270) < 1)
								{
									machining.Face = (int)MachineFace.MinusY;
								}
								else
								{
									machining.Face = (int)MachineFace.PlusX;
								}
								
                                break;
                            }
                            case "EN":
                            {
                                machining.IsEnable = itemAndValue.Value != "0";
                                break;
                            }
                        }
                    
                        var tmpVertexes = new List<PolylineVertex>();
                        var left = new PolylineVertex(start.X-length/2, start.X +width/2);
                        var bottom = new PolylineVertex(start.X-length/2, start.X-width/2);
                        var right = new PolylineVertex(start.X+length/2, start.X-width/2);
                        var top = new PolylineVertex(start.X+length/2, start.X+width/2);
                        // The closing point is a separate copy of left, so corner insertion can
                        // tell the first vertex apart from the last one.
                        var front = (PolylineVertex) DeepCopy(left);
                        tmpVertexes.Add(left);
                        tmpVertexes.Add(bottom);
                        tmpVertexes.Add(right);
                        tmpVertexes.Add(top);
                        tmpVertexes.Add(front);

                        if (radius > 0)
                        {
                            InsertRCornerToVertexes(tmpVertexes, left, radius);
                            InsertRCornerToVertexes(tmpVertexes, bottom, radius);
                            InsertRCornerToVertexes(tmpVertexes, right, radius);
                            InsertRCornerToVertexes(tmpVertexes, top, radius);
                        }
                    
						machining.Vertexes = tmpVertexes;
						// The path is marked as a closed pocket with a fixed tool-offset text.
						machining.ToolOffset = "左";
						machining.IsClosed = 1;
						machining.Pocket = 1;
						tempMachinings.Add(machining);
                    }
                    
                    break;
				}
				case BlockFlag.ID181:
				{
					foreach (var itemAndValue in mprElement.ItemAndValues)
					{
						switch (itemAndValue.Key)
						{
							case "EA":
							{
								// EA names the contour and start vertex. The whole contour becomes
								// this path and is removed from vertexesList, so it is no longer a
								// candidate for the panel outline.
								var indexArray = itemAndValue.Value.Split(':');
								int startIndex;
								int.TryParse(indexArray[1], out startIndex);
								machining.X = vertexesList[indexArray[0]][startIndex].Position.X;
								machining.Y = vertexesList[indexArray[0]][startIndex].Position.Y;
								machining.Vertexes.AddRange(vertexesList[indexArray[0]]);
								vertexesList.Remove(indexArray[0]);
								break;
							}
							case "TI":
							{
								machining.Depth = GetMprVal(valuePairs, itemAndValue.Value);
								break;
							}
							case "EN":
							{
								machining.IsEnable = itemAndValue.Value != "0";
								break;
							}
						}
					}
					
					// The path counts as closed when its first and last points match within 0.1.
					machining.IsClosed = machining.Vertexes[0].Position.Equals(machining.Vertexes[machining.Vertexes.Count - 1].Position, 0.1) ? 1 : 0;
					machining.Pocket = 1;
					tempMachinings.Add(machining);
					break;
				}
			}
			
			return tempMachinings;
		}
		
		/// <summary>
		/// 获取有效变量
		/// </summary>
		/// <param name="mprElement">H块或者变量块</param>
		/// <param name="valuePairs">对应变量及值得集合</param>
		/// <returns>当前有效变量</returns>
		private Dictionary<string, string> GetVariables(MprElement mprElement, Dictionary<string, string> valuePairs)
		{
			// A null block, or a block that is neither H nor variable, leaves the dictionary
			// unchanged. Otherwise the same dictionary instance is changed and returned.
			if (mprElement == null || (mprElement.BlockID != BlockFlag.H && mprElement.BlockID != BlockFlag.Variable))
			{
				return valuePairs;
			}
			
			foreach (var itemAndValue in mprElement.ItemAndValues)
			{
				// 键不存在，添加键值
				if (!valuePairs.Keys.Contains(itemAndValue.Key))
				{
					valuePairs.Add(itemAndValue.Key, itemAndValue.Value);
				}
				else // 键存在，以逗号追加新值
				{
					// A repeated key gets a comma-joined value, such as "600,700". GetMprVal then
					// fails to parse it as one number and falls through to its expression path.
					valuePairs[itemAndValue.Key] += ("," + itemAndValue.Value);
				}
			}
			
			return valuePairs;
		}
		
		/// <summary>
		/// Turns contour elements into vertex lists. Each element adds one point, and elements with
		/// the same number extend the same list. An arc element also sets the bulge on the vertex
		/// before its end point.
		/// </summary>
		private void GetContoures(List<MprElement> mprElements, Dictionary<string, string> valuePairs, Dictionary<string, List<PolylineVertex>> vertexesList)
		{
			if (mprElements == null || (!mprElements.Any()))
			{
				return;
			}
			
			foreach (var mprElement in mprElements)
			{
				if (mprElement.BlockID != BlockFlag.Contour)
				{
					continue;
				}
				
				var tmpVertexes = new List<PolylineVertex>();
				if (vertexesList.Keys.Contains(mprElement.Number))
				{
					// The stored list is edited in place, so points added below appear in
					// vertexesList without writing it back.
					tmpVertexes = vertexesList[mprElement.Number];
				}
				else
				{
					vertexesList.Add(mprElement.Number, tmpVertexes);
				}
				
				double radius = 0;
				// -1 marks "no DS given"; a new arc is only built when DS was present.
				int direction = -1;
				string point = string.Empty;
				double px = 0, py = 0;

				foreach (var v in mprElement.ItemAndValues)
				{
					switch (v.Key)
					{
						case "X":
						{
							px = GetMprVal(valuePairs, v.Value);
							break;
						}
						case "Y":
						{
							py = GetMprVal(valuePairs, v.Value);
							break;
						}
						case "DS":
						{
							direction = (int)GetMprVal(valuePairs, v.Value);
							break;
						}
						case "R":
						{
							radius = GetMprVal(valuePairs, v.Value);
							break;
						}
						default :
						{
							// Any key containing "KP" marks a plain point. KL and KA are tested on
							// every key, including X and Y, so the last matching key sets the
							// point kind.
							if (v.Key.Contains("KP"))
							{
								point = "KP";
							}
							break;
						}
					}
					
					if (v.Key.Contains("KL"))
					{
						point = "KL";
					}
					else if (v.Key.Contains("KA"))
					{
						point = "KA";
					}
				}

				if (point == "KP" || point == "KL")
				{
					tmpVertexes.Add(new PolylineVertex(px, py));
				}
				else if (point == "KA" && radius > 0 && direction > -1 && tmpVertexes.Count > 0)
				{
					tmpVertexes.Add(new PolylineVertex(px, py));
					var startPoint = (tmpVertexes[tmpVertexes.Count - 2]).Position;
					var endPoint = (tmpVertexes[tmpVertexes.Count - 1]).Position;
					// GetArcSmallSweepAngle gives the smaller arc between the two points for this
					// radius; directions 2 and 3 take the larger arc, 2π minus that angle.
					double angle = MathHelper.GetArcSmallSweepAngle(startPoint, endPoint, radius);
					if (direction == 2 || direction == 3)
					{
						angle = 2 * Math.PI - angle;
					}
					
					// The bulge is tan(sweep/4). For example, a quarter arc (π/2) gives tan(π/8),
					// about 0.414. Directions 0 and 2 make it negative.
					double bulge = Math.Tan(angle / 4);
					if (direction == 0 || direction == 2)
					{
						bulge *= -1;
					}

					(tmpVertexes[tmpVertexes.Count - 2]).Bulge = bulge;
					point = string.Empty;
					direction = -1;
					radius = -1;
				}
			}
		}
			
		/// <summary>
		/// Copies an object graph by a BinaryFormatter round trip through memory, so every type in
		/// the graph must be serializable. The copy shares no objects with the source.
		/// </summary>
		private object DeepCopy(object obj)
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			bf.Binder = new DeepCopyBinder();
			using(MemoryStream ms = new MemoryStream())
			{
				bf.Serialize(ms, obj);
				ms.Position=0;
				return (bf.Deserialize(ms));
			}
		}

		/// <summary>
		/// Limits which types deserialization may resolve to those from the listed assemblies and
		/// this one. Any other assembly makes BindToType throw SerializationException.
		/// </summary>
		private sealed class DeepCopyBinder : System.Runtime.Serialization.SerializationBinder
		{
			private static readonly string[] AllowedAssemblies =
			{
				"mscorlib",
				"System",
				"System.Core",
				"System.Drawing",
				"MidaRel.ImportXmlCommon",
				"MidaRel.BanTranslator",
				typeof(MprFileParser).Assembly.GetName().Name
			};

			public override Type BindToType(string assemblyName, string typeName)
			{
				// Only the simple assembly name is compared, so version, culture and key token in
				// the full name do not matter.
				var name = new System.Reflection.AssemblyName(assemblyName).Name;
				if (!AllowedAssemblies.Contains(name))
				{
					throw new System.Runtime.Serialization.SerializationException(typeName);
				}

				// throwOnError is true, so a type name that cannot be resolved throws instead of
				// returning null.
				return Type.GetType(typeName + ", " + assemblyName, true);
			}
		}

		/// <summary>
		/// Replaces a corner vertex with two points set one radius from it, each toward one of its
		/// neighbours. The first point carries a bulge of tan(π/8), a 90-degree arc. When the
		/// corner is index 0 of a closed list, the second-to-last point is used as its previous
		/// neighbour.
		/// </summary>
		private void InsertRCornerToVertexes(List<PolylineVertex> vertexes, PolylineVertex insertPoint, double radius)
		{
			var index = vertexes.FindIndex(p => p == insertPoint);
			var p1 = insertPoint.Position;
			Vector2 p0 = new Vector2(), p2 = new Vector2();
			double theta1 = 0 ,theta0 = 0;
			if (index == 0)
			{
				if (Vector2.Equals(vertexes[0].Position, vertexes[vertexes.Count - 1].Position, 0.0001f))
				{
					theta0 = 360 - MathHelper.GetTheta(p1, (vertexes[vertexes.Count - 2]).Position);
				}
				else
				{
					theta0 = 360 - MathHelper.GetTheta(p1, (vertexes[vertexes.Count - 1]).Position);
				}
				
				theta1 = 360 - MathHelper.GetTheta(p1, (vertexes[index + 1]).Position);
			}
			else if (index == vertexes.Count - 1)
			{
				theta0 = 360 - MathHelper.GetTheta(p1, (vertexes[index - 1]).Position);
				theta1 = 360 - MathHelper.GetTheta(p1, (vertexes[0]).Position);
			}
			else
			{
				theta0 = 360 - MathHelper.GetTheta(p1, (vertexes[index - 1]).Position);
				theta1 = 360 - MathHelper.GetTheta(p1, (vertexes[index + 1]).Position);
			}
			
			// GetTheta yields degrees. 360 minus that value is converted to radians before the
			// radius vector is rotated, then the result is offset by the corner position.
			p0 = MathHelper.RotateAboutAxis(new Vector2(radius, 0), Vector3.UnitZ, 1.0 / 360 * (2 * Math.PI) * theta0) + p1;
			p2 = MathHelper.RotateAboutAxis(new Vector2(radius, 0), Vector3.UnitZ, 1.0 / 360 * (2 * Math.PI) * theta1) + p1;
			var newVertex = new List<PolylineVertex>();
			
			PolylineVertex nVertex = new PolylineVertex(p0, Math.Tan(Math.PI / 4 / 2));
			PolylineVertex nVertex1 = new PolylineVertex(p2);
			newVertex.Add(nVertex);
			newVertex.Add(nVertex1);
			
			if (index == 0)
			{
				// When the first vertex is replaced, the old closing copy is also removed, and a
				// deep copy of the new first point is appended to keep the list closed.
				vertexes.RemoveAt(index);
				vertexes.RemoveAt(vertexes.Count - 1);
				vertexes.InsertRange(index, newVertex);
				vertexes.Add((PolylineVertex) DeepCopy(vertexes[0]));
			}
			else
			{
				vertexes.RemoveAt(index);
				vertexes.InsertRange(index, newVertex);
			}
			
			var removeIndexs = new List<int>();
			
			// Collects each point that lies within 0.0001 of its successor, so corners that fall
			// on existing points do not leave zero-length segments.
			for (int i = 0; i < vertexes.Count - 1; i++)
			{
				if (Vector2.Distance(vertexes[i].Position, vertexes[i + 1].Position) < 0.0001f)
				{
					removeIndexs.Add(i);
				}
			}
			
			removeIndexs.ForEach(p => vertexes.RemoveAt(p));
		}
		
		/// <summary>
		/// Reads one 102 or 103 drill row. It emits the first hole, then count − 1 copies, each one
		/// step of AB further along the WI angle. For example, AN 3, AB 32, WI 0 from (10,20) gives
		/// holes at X 10, 42 and 74.
		/// </summary>
		private List<Machining> UpdateMachiningFor102And103(Machining machining, MprElement mprElement, Dictionary<string, string> valuePairs)
		{
			var tempMachiningList = new List<Machining>();
			if (mprElement.BlockID != BlockFlag.ID102 && mprElement.BlockID != BlockFlag.ID103)
			{
				return tempMachiningList;
			}
			
			var start = new Vector3(0);
			double angle = 0, distance = 0;
			int count = 0;
			switch (mprElement.BlockID)
			{
				case BlockFlag.ID102:
				{
					foreach (var itemAndValue in mprElement.ItemAndValues)
					{
						switch (itemAndValue.Key)
						{
							case "XA":
							{
								start.X = GetMprVal(valuePairs, itemAndValue.Value);
								break;
							}
							case "YA":
							{
								start.Y = GetMprVal(valuePairs, itemAndValue.Value);
								break;
							}
							case "TI":
							{
								// For 102, TI and DU are parsed only as literals, so a variable
								// name or expression here gives 0.
								double.TryParse(itemAndValue.Value, out machining.Depth);
								break;
							}
							case "DU":
							{
								double.TryParse(itemAndValue.Value, out machining.Diameter);
								break;
							}
							case "BM":
							{
								if (itemAndValue.Value == "LSU" || itemAndValue.Value == "LSLU")
								{
									machining.Face = (int)MachineFace.MinusZ;
									machining.Z = 0;
								}
								break;
							}
							case "AN":
							{
								int.TryParse(itemAndValue.Value, out count);
								break;
							}
							case "AB":
							{
								double.TryParse(itemAndValue.Value, out distance);
								break;
							}
							case "WI":
							{
								double.TryParse(itemAndValue.Value, out angle);
								break;
							}
							case "YR":
							{
								// YR and XR override WI with a fixed row direction: a '-' in the
								// value gives 270 or 180, otherwise 90 or 0.
								angle = itemAndValue.Value.Contains("-") ? 270 : 90;
								break;
							}
							case "XR":
							{
								angle = itemAndValue.Value.Contains("-") ? 180 : 0;
								break;
							}
							case "EN":
							{
								machining.IsEnable = itemAndValue.Value != "0";
								break;
							}
						}
					}
					
					machining.X = start.X;
					machining.Y = start.Y;
					tempMachiningList.Add(machining);					
					if (count > 1)
					{
						// The step is an X-axis vector of length AB rotated by the angle in
						// radians; each copy adds it to the running start point.
						var splitDirection = MathHelper.RotateAboutAxis(new Vector3(distance, 0, 0), Vector3.UnitZ, angle * (1.0 / 360 * (2 * Math.PI)));
						for (int i = 1; i < count; i++)
						{
							start += splitDirection;
							// Each copy is a deep clone, so changing its coordinates does not
							// affect the first hole or the other copies.
							Machining machining1 = (Machining)DeepCopy(machining);
							machining1.X = start.X;
							machining1.Y = start.Y;
							machining1.Z = machining.Z;
							tempMachiningList.Add(machining1);
						}
					}
					
					break;
				}
				case BlockFlag.ID103:
				{
					foreach (var itemAndValue in mprElement.ItemAndValues)
					{
						switch (itemAndValue.Key)
						{
							case "XA":
							{
								start.X = GetMprVal(valuePairs, itemAndValue.Value);
								break;
							}
							case "YA":
							{
								start.Y = GetMprVal(valuePairs, itemAndValue.Value);
								break;
							}
							case "ZA":
							{
								start.Z = GetMprVal(valuePairs, itemAndValue.Value);
								break;
							}
							case "TI":
							{
								machining.Depth = GetMprVal(valuePairs, itemAndValue.Value);
								break;
							}
							case "DU":
							{
								machining.Diameter = GetMprVal(valuePairs, itemAndValue.Value);
								break;
							}
							case "BM":
							{
								switch (itemAndValue.Value)
								{
									case "XP":
									{
										machining.Face = (int)MachineFace.PlusX;
										break;
									}
									case "XM":
									{
										machining.Face = (int)MachineFace.MinusX;
										break;
									}
									case "YP":
									{
										machining.Face = (int)MachineFace.PlusY;
										break;
									}
									case "YM":
									{
										machining.Face = (int)MachineFace.MinusY;
										break;
									}
									default:
									{
										break;
									}
								}
								break;
							}
							case "AN":
							{
								int.TryParse(itemAndValue.Value, out count);
								break;
							}
							case "AB":
							{
								double.TryParse(itemAndValue.Value, out distance);
								break;
							}
							case "WI":
							{
								double.TryParse(itemAndValue.Value, out angle);
								break;
							}
							case "EN":
							{
								machining.IsEnable = itemAndValue.Value != "0";
								break;
							}
						}
					}
					
					machining.X = start.X;
					machining.Y = start.Y;
					machining.Z = start.Z;
					tempMachiningList.Add(machining);	
					if (count > 1)
					{
						var splitDirection = MathHelper.RotateAboutAxis(new Vector3(distance, 0, 0), Vector3.UnitZ, angle * (1.0 / 360 * (2 * Math.PI)));
						// On the ±X side faces the base step runs along Y. For example, WI 0 and
						// AB 32 then moves each hole 32 in Y.
						if (machining.Face == (int)MachineFace.PlusX || machining.Face == (int)MachineFace.MinusX)
						{
							splitDirection = MathHelper.RotateAboutAxis(new Vector3(0, distance, 0), Vector3.UnitZ, angle * (1.0 / 360 * (2 * Math.PI)));
						}
						
						for (int i = 1; i < count; i++)
						{
							start += splitDirection;
							Machining machining1 = (Machining)DeepCopy(machining);
							machining1.X = start.X;
							machining1.Y = start.Y;
							machining1.Z = start.Z;
							tempMachiningList.Add(machining1);
						}
					}
					
					break;
				}
			}
			
			return tempMachiningList;
		}
		
		/// <summary>
		/// Reads a 112 or 151 slot as a centre, length and angle. Start and end are the centre ±
		/// half the length, rotated by WI. For example, centre (100,50), LA 40 and WI 0 give a
		/// start of (80,50) and an end of (120,50).
		/// </summary>
		private List<Machining> UpdateMachiningFor112And151(Machining machining, MprElement mprElement, Dictionary<string, string> valuePairs)
		{
			var machingList = new List<Machining>();
			if (mprElement.BlockID != BlockFlag.ID112 && mprElement.BlockID != BlockFlag.ID151)
			{
				return machingList;
			}
			
			var start = new Vector3(0);
			double angle = 0, length = 0;
			
			foreach (var itemAndValue in mprElement.ItemAndValues)
			{
				switch (itemAndValue.Key)
				{
					case "XA":
					{
						start.X = GetMprVal(valuePairs, itemAndValue.Value);
						break;
					}
					case "YA":
					{
						start.Y = GetMprVal(valuePairs, itemAndValue.Value);
						break;
					}
					case "TI":
					{
						machining.Depth = GetMprVal(valuePairs, itemAndValue.Value);
						break;
					}
					case "BR":
					{
						machining.Width = GetMprVal(valuePairs, itemAndValue.Value);
						break;
					}
					case "LA":
					{
						length = GetMprVal(valuePairs, itemAndValue.Value);
						break;
					}
					case "WI":
					{
						angle = GetMprVal(valuePairs, itemAndValue.Value);
						break;
					}
					case "EN":
					{
						machining.IsEnable = itemAndValue.Value != "0";
						break;
					}
				}
			}
			
			var start1 = MathHelper.RotateAboutAxis(new Vector3(length / 2, 0, 0), Vector3.UnitZ, angle * (1.0 / 360 * (2 * Math.PI))) + start;
			var end = MathHelper.RotateAboutAxis(new Vector3(length / 2, 0, 0), Vector3.UnitZ, (angle + 180) * (1.0 / 360 * (2 * Math.PI))) + start;
			machining.X = end.X;
			machining.Y = end.Y;
			machining.EndX = start1.X;
			machining.EndY = start1.Y;
			machingList.Add(machining);
			
			return machingList;
		}

		/// <summary>
		/// 根据变量键获取对应的值
		/// </summary>
		/// <param name="valuePairs">变量键值集合</param>
		/// <param name="chunk">取值文本，可能为双精度文本，可能为其它变量的键</param>
		/// <returns>变量所对应的值</returns>
		private double GetMprVal(Dictionary<string, string> valuePairs, string chunk)
		{
			double realVal = 0;
			if (double.TryParse(chunk, out realVal))
			{
				return realVal;
			}
			
			if (valuePairs.ContainsKey(chunk) && double.TryParse(valuePairs[chunk], out realVal))
			{
				return realVal;
			}
			
			var chunkChars = chunk.ToArray();
			var operators = new char[] { '+', '-', '*', '/' };
			string part1 = string.Empty, part2 = string.Empty;
			bool isPart1 = true;
			char operatorChar = ';';

			for (int i = 0; i < chunkChars.Length; i++)
			{
				// Operators are dropped, everything after the first operator goes into part2, and
				// the last operator seen is used. For example, "A+B+C" becomes A + "BC".
				if (operators.Contains(chunkChars[i]))
				{
					isPart1 = false;
					operatorChar = chunkChars[i]; 
				}
				else
				{
					if (isPart1)
					{
						part1 += chunkChars[i].ToString();
					}
					else
					{
						part2+= chunkChars[i].ToString();
					}
				}
			}
			
			if (valuePairs.ContainsKey(part1))
			{
				part1 = valuePairs[part1];
			}
			
			if (valuePairs.ContainsKey(part2))
			{
				part2 = valuePairs[part2];
			}
			
			double real1, real2;
			// An unknown name or unparsable part leaves its value at 0; division by zero follows
			// double rules and gives infinity or NaN.
			double.TryParse(part1, out real1);
			double.TryParse(part2, out real2);
			
			if (operatorChar == '+')
			{
				return real1 + real2;
			}
			else if (operatorChar == '-')
			{
				return real1 - real2;
			}
			else if (operatorChar == '*')
			{
				return real1 * real2;
			}
			else if (operatorChar == '/')
			{
				return real1 / real2;
			}
			else
			{
				// With no operator, part2 is empty and counts as 0, so the result is just part1 as
				// resolved.
				return real1 + real2;
			}
		}
		
		/// <summary>
		/// Splits the panel outline into milling paths for its non-rectangular parts. Arcs,
		/// diagonal segments and axis-aligned segments away from the panel edges are chained into
		/// paths, and an edge segment ends the current path. Each path gets depth |Thickness|,
		/// right tool offset, and GenId and SortedId counting from 1.
		/// </summary>
		private List<Milling> PanelVertexesToMillings(Panel panel)
		{
			var millings = new List<Milling>();
			// Working on a copy keeps the milling vertices separate from panel.Vertexes.
			var tmpVertexes = (List<PolylineVertex>)DeepCopy(panel.Vertexes);
			double c = 0.0, d = panel.Width;
			for (int i = 0; i < tmpVertexes.Count; i++)
			{
				// If any vertex lies below −Width/2, the outline is taken to span −Width..0 in Y
				// instead of 0..Width; the band is then widened to the actual minimum and maximum
				// Y.
				if (tmpVertexes[i].Position.Y < -panel.Width * 0.5)
				{
					c = -panel.Width;
					d = 0;
					break;
				}
			}
			if (tmpVertexes.Count > 0)
			{
				c = Math.Min(c, tmpVertexes.Min(t => t.Position.Y));
				d = Math.Max(d, tmpVertexes.Max(t => t.Position.Y));
			}
			bool flag = false;
			int id = 0;
			Milling tmp = null;
			for (int i = 0; i < tmpVertexes.Count - 1;i++)
			{
				if (!MathHelper.CompareDouble(tmpVertexes[i].Bulge, 0))
				{
					if (!flag)
					{
						tmp = new Milling();
						flag = true;
					}
					// Checking by position keeps the shared endpoint of two chained segments from
					// being added twice.
					if(!(tmp.Vertexes.Exists(v => v.Position.Equals(tmpVertexes[i].Position))))
					{
						tmp.Vertexes.Add(tmpVertexes[i]);
					}
					if(!(tmp.Vertexes.Exists(v => v.Position.Equals(tmpVertexes[i + 1].Position))))
					{
						tmp.Vertexes.Add(tmpVertexes[i + 1]);
					}
				}
				else
				{
					bool b = false;
					if (MathHelper.CompareDouble(tmpVertexes[i].Position.X, tmpVertexes[i + 1].Position.X))
					{
						// A vertical segment counts as a panel edge when its X is 0 or ±Length;
						// any other vertical segment is milled.
						if (!MathHelper.CompareDouble(tmpVertexes[i].Position.X, 0))
						{
							if (!MathHelper.CompareDouble(Math.Abs(tmpVertexes[i].Position.X), panel.Length))
							{
								b = true;
							}
						}
					}
					else if (MathHelper.CompareDouble(tmpVertexes[i].Position.Y, tmpVertexes[i + 1].Position.Y))
					{
						// A horizontal segment counts as a panel edge when it lies within 0.1 of
						// the band's bottom or top Y.
						if (!MathHelper.CompareDouble(tmpVertexes[i].Position.Y, c, 0.1))
						{
							if (!MathHelper.CompareDouble(tmpVertexes[i].Position.Y, d, 0.1))
							{
								b = true;
							}
						}
					}
					else 
					{
						b = true;
					}
					if(b)
					{
						if (!flag)
						{
							tmp = new Milling();
							flag = true;
						}
						if(!(tmp.Vertexes.Exists(v => v.Position.Equals(tmpVertexes[i].Position))))
						{
							tmp.Vertexes.Add(tmpVertexes[i]);
						}
						if(!(tmp.Vertexes.Exists(v => v.Position.Equals(tmpVertexes[i + 1].Position))))
						{
							tmp.Vertexes.Add(tmpVertexes[i + 1]);
						}
					}
					else
					{
						if (flag)
						{
							tmp.Depth = Math.Abs(panel.Thickness);
							tmp.GenId = ++id;
							tmp.SortedId = tmp.GenId;
							tmp.ToolOffset = ToolOffset.Right;
							millings.Add(tmp);
							flag = false;
						}
					}
				}
				// The last segment closes any open path, so a path that reaches the end of the
				// list is still added.
				if (flag && i == tmpVertexes.Count - 2)
				{
					tmp.Depth = Math.Abs(panel.Thickness);
					tmp.GenId = ++id;
					tmp.SortedId = tmp.GenId;
					tmp.ToolOffset = ToolOffset.Right;
					millings.Add(tmp);
					flag = false;
				}
			}
			if (millings.Count > 1)
			{
				// If the first path starts where the last one ends, they are one path split at the
				// list's start point. The first path is appended to the last one without its
				// duplicate start point and then dropped.
				if (millings[0].Vertexes[0].Position.Equals(millings[millings.Count - 1].Vertexes[(millings[millings.Count - 1].Vertexes.Count - 1)].Position))
				{
					millings[0].Vertexes.RemoveAt(0);
					millings[millings.Count - 1].Vertexes.AddRange(millings[0].Vertexes);
					millings.RemoveAt(0);
				}
			}
			
			return millings;
		}
	}
}
