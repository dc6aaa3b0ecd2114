/*
 * Rewrites uppercase HTML markup into lowercase, XHTML-style markup. ParseText walks the input one
 * character at a time, copies text outside tags unchanged, and hands each complete "<...>" tag to
 * ConvertTag. ConvertTag maps known bare tags by exact string match. Any other tag goes to
 * ConvertTagWithAttribute, which splits it on spaces and picks a converter by its first token.
 * That converter keeps only chosen attributes, quotes or restyles them, and returns the rebuilt
 * tag, or "" to drop it. The class holds no state, so calls are independent.
 */
using System;

namespace ActiveUp.WebControls.HtmlTextBox
{
	/// <summary>
	/// Summary description for XhtmlParser.
	/// </summary>
	internal class XhtmlParser
	{
		#region Cstor
		public XhtmlParser()
		{
			
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Token 0 is "&lt;FONT" and is skipped. Each recognised attribute adds a CSS declaration
		/// ending in ';'. At the end the last ';', every '&gt;' and every '"' are removed and the
		/// rest is wrapped in a span, so color=#ff0000 becomes &lt;span style="color:#ff0000"&gt;.
		/// </summary>
		private string ConvertFontTag(string[] sFontTag)
		{
			string _XhtmlString = "";
			
			string _Font = "";
			for (int i=1; i < sFontTag.Length; i++)
			{
				if (sFontTag[i].IndexOf("color=#") != -1)
					_XhtmlString += sFontTag[i].Replace("=", ":")+";";

				if (sFontTag[i].IndexOf("face=") != -1)
				{
					_Font = sFontTag[i].Replace("face=\"", "font-family:").Replace("face=", "font-family:");

					// A quoted face with spaces is split across tokens, so the following tokens
					// are joined until one ends in '"' or '">'. For example, face="Times, New and
					// Roman"> rebuild as font-family:Times New Roman">, and the final cleanup
					// strips the quote and '>'.
					for (int j=i;j < sFontTag.Length && sFontTag[i].IndexOf("face=\"") != -1;j++)
					{
						if (sFontTag[j][sFontTag[j].Length-1] == '"' ||
							sFontTag[j][sFontTag[j].Length-2] == '"')
							break;
						else
						{
							_Font += " "+sFontTag[j+1];
						}
					}
					_XhtmlString += _Font+";";
				}

				if (sFontTag[i].IndexOf("size=") != -1)
				{
					_Font = sFontTag[i].Replace("size=", "font-size:").Replace("\"", "");
					
					string sFontSize;
					// Skips the 10 characters of "font-size:". A signed size is relative to 3:
					// "+1" does not start with a digit, so 3 + 1 = 4 gives medium, and "-1" gives
					// 2, x-small. Values outside 1 to 7 fall back to medium.
					string sSize = _Font.Substring(10).TrimEnd('>');

					switch((Char.IsDigit(sSize[0]) ? 0 : 3) + Convert.ToInt32(sSize))
					{
						case 1: sFontSize = "xx-small"; break;
						case 2: sFontSize = "x-small"; break;
						case 3: sFontSize = "small"; break;
						case 4: sFontSize = "medium"; break;
						case 5: sFontSize = "large"; break;
						case 6: sFontSize = "x-large"; break;
						case 7: sFontSize = "xx-large"; break;
						default: sFontSize = "medium"; break;
					}
					// Cuts the numeric size, and any trailing '>', back off. "font-size:3>"
					// becomes "font-size:", ready for the keyword.
					if (_Font[_Font.Length-1] == '>')
						_Font = _Font.Substring(0, _Font.Length-1-sSize.Length);
					else _Font = _Font.Substring(0, _Font.Length-sSize.Length);

					_Font += sFontSize+";";
					_XhtmlString += _Font;
				}

				// Splitting on spaces leaves the colour value in the token after
				// "BACKGROUND-COLOR:".
				if (sFontTag[i].IndexOf("style=\"BACKGROUND-COLOR:") != -1)
					_XhtmlString += "background:"+sFontTag[i+1]+";";
			}
			
			if (_XhtmlString.Length > 1)
			{
				_XhtmlString = _XhtmlString.Substring(0, _XhtmlString.Length-1);
				_XhtmlString = _XhtmlString.Replace(">", "");
				_XhtmlString = _XhtmlString.Replace("\"", "");
				_XhtmlString = "<span style=\""+_XhtmlString+"\">";
			}
			
			return _XhtmlString;
		}
		/// <summary>
		/// Keeps only tokens whose lowercased text starts with a listed name and '='. Those tokens
		/// are copied as written, while the tag name is lowercased. "&lt;A href=x.htm
		/// target=_blank&gt;" becomes "&lt;a href=x.htm&gt;".
		/// </summary>
		private string ConvertAHrefTag(string[] sAHrefTag)
		{
			string[] _AHrefAttr = new string[13] {
				"charset",
				"type",
				"name",
				"href",
				"hreflang",
				"rel",
				"rev",
				"accesskey",
				"shape",
				"coords",
				"tabindex",
				"onfocus",
				"onblur"
			};
			string _XhtmlString = sAHrefTag[0].ToLower();
			
			for (int i=1; i < sAHrefTag.Length; i++)
				for (int j=0; j < _AHrefAttr.Length; j++)
					if (sAHrefTag[i].ToLower().StartsWith(_AHrefAttr[j]+"="))
						_XhtmlString = _XhtmlString+" "+sAHrefTag[i];
			
			// Ensures exactly one closing '>', whether or not the last kept token carried it.
			return _XhtmlString.TrimEnd('>')+">";
		}
		/// <summary>
		/// Matches attribute names anywhere in the lowercased token, not only as a prefix. It
		/// lowercases each kept token and quotes its value by turning '=' into '="' and appending
		/// '"'. "&lt;TABLE border=1 cellPadding=2&gt;" becomes '&lt;table border="1"
		/// cellpadding="2" &gt;' once the stray '&gt;' is removed.
		/// </summary>
		private string ConvertTableTag(string[] sTableTag)
		{
			string _XhtmlString = "";
			string[] _TableAttr = new string[7] {
				"summary", 
				"width",
				"border",
				"frame",
				"rules",
				"cellspacing", 
				"cellpadding"
			};
			
			for (int i=1; i < sTableTag.Length; i++)
				for (int j=0; j < _TableAttr.Length; j++)
					if (sTableTag[i].ToLower().IndexOf(_TableAttr[j]) != -1)
						_XhtmlString = _XhtmlString+sTableTag[i].ToLower().Replace("=","=\"")+"\" ";
			
			_XhtmlString = sTableTag[0].ToLower()+" "+_XhtmlString.Replace(">", "")+">";
			
			return _XhtmlString;
		}
		/// <summary>
		/// Works like ConvertTableTag, but the attribute name must be a prefix followed by '='.
		/// </summary>
		private string ConvertTableCellTag(string[] sTableCellTag)
		{
			string _XhtmlString = "";
			string[] _TCellAttr = new string[3] {
				"align", 
				"valign",
				"bgcolor"
			};
			
			for (int i=1; i < sTableCellTag.Length; i++)
				for (int j=0; j < _TCellAttr.Length; j++)
					if (sTableCellTag[i].ToLower().StartsWith(_TCellAttr[j]+"="))
						_XhtmlString = _XhtmlString+sTableCellTag[i].ToLower().Replace("=","=\"")+"\" ";
			
			_XhtmlString = sTableCellTag[0].ToLower()+" "+_XhtmlString.Replace(" >", "").Replace(">", "")+">";

			return _XhtmlString;
		}
		/// <summary>
		/// Rebuilds an img tag from selected attributes. A style token is assumed to be followed by
		/// "WIDTH:", then its value, "HEIGHT:" and its value, as the tokens at i+1 and i+3. Leading
		/// digits and '%' are taken from each value, so "100px;" gives width="100". Quoted alt and
		/// src values that span tokens are copied token by token until one ends in '"'.
		/// </summary>
		private string ConvertImgTag(string[] sImgTag)
		{
			string _XhtmlString = "";
			string _imgsize = "";

			for (int i=1; i < sImgTag.Length; i++)
			{
				if (sImgTag[i].IndexOf("hspace=") != -1 ||
					sImgTag[i].IndexOf("align=") != -1 ||
					sImgTag[i].IndexOf("vspace=") != -1 ||
					sImgTag[i].IndexOf("border=") != -1)
					
					_XhtmlString += sImgTag[i].Replace("=", "=\"")+"\" ";
				
				if (sImgTag[i].IndexOf("style=") != -1)
				{
					_imgsize = "width=\"";
					
					for (int j=0; j < sImgTag[i+1].Length && (Char.IsDigit(sImgTag[i+1][j]) || sImgTag[i+1][j] == '%'); j++)
						_imgsize += sImgTag[i+1][j];
					_imgsize += "\" ";

					_imgsize += "height=\"";
					for (int j=0; j < sImgTag[i+3].Length && (Char.IsDigit(sImgTag[i+3][j]) || sImgTag[i+3][j] == '%'); j++)
						_imgsize += sImgTag[i+3][j];
					_imgsize += "\" ";

					_XhtmlString += _imgsize+" ";
				}
				if (sImgTag[i].IndexOf("alt=") != -1)
					if (sImgTag[i].IndexOf("alt=\"") != -1)
					{
						int j=i;
						for (;j < sImgTag.Length-1 && sImgTag[j][sImgTag[j].Length-1] != '"';j++)
							_XhtmlString += sImgTag[j]+" ";
						
						_XhtmlString += sImgTag[j]+" ";
					}
					else
						_XhtmlString = _XhtmlString+sImgTag[i].Replace("=","=\"")+"\" ";

				if (sImgTag[i].IndexOf("src=") != -1)
					if (sImgTag[i].IndexOf("src=\"") != -1)
					{
						int j=i;
						for (;j < sImgTag.Length-1 && sImgTag[j][sImgTag[j].Length-1] != '"';j++)
							_XhtmlString += sImgTag[j]+" ";
						
						_XhtmlString += sImgTag[j]+" ";
					}
					else
						_XhtmlString += sImgTag[i]+" ";
			}
			
			// If nothing was collected, "" is returned and the image tag disappears from the
			// output.
			if (_XhtmlString.Length > 1)
			{
				_XhtmlString = _XhtmlString.Replace(">", "");
				_XhtmlString = "<img "+_XhtmlString+">";
			}
			return _XhtmlString;
		}
		private string ConvertTagWithAttribute(string sTag)
		{
			// Tag names are compared case-sensitively in uppercase. Any tag not listed here, with
			// or without attributes, converts to "" and is dropped.
			string[] sSequence = sTag.Split(' ');
	
			switch(sSequence[0])
			{
				case "<FONT":
					return ConvertFontTag(sSequence);
				case "<A":
					return ConvertAHrefTag(sSequence);
				case "<TABLE":
					return ConvertTableTag(sSequence);
				case "<TD":
					return ConvertTableCellTag(sSequence);
				case "<IMG":
					return ConvertImgTag(sSequence);
				default:
					break;
			}
			
			return "";
		}
		/// <summary>
		/// Whole-tag exact matches go first, so only tags absent from this list are split and
		/// inspected. STRONG and EM become b and i, TBODY is removed, and STRIKE becomes a
		/// line-through span. "&lt;/FONT&gt;" closes the span that ConvertFontTag opens.
		/// </summary>
		private string ConvertTag(string sTag)
		{
			switch(sTag)
			{
				case "<P>":
					return sTag.ToLower();
				case "</P>":
					return sTag.ToLower();
				case "<BR>":
					return "<br />";
				case "<H1>":
					return sTag.ToLower();
				case "<H2>":
					return sTag.ToLower();
				case "<H3>":
					return sTag.ToLower();
				case "<H4>":
					return sTag.ToLower();
				case "<H5>":
					return sTag.ToLower();
				case "<H6>":
					return sTag.ToLower();
				case "</H1>":
					return sTag.ToLower();
				case "</H2>":
					return sTag.ToLower();
				case "</H3>":
					return sTag.ToLower();
				case "</H4>":
					return sTag.ToLower();
				case "</H5>":
					return sTag.ToLower();
				case "</H6>":
					return sTag.ToLower();
				case "<STRONG>":
					return "<b>";
				case "</STRONG>":
					return "</b>";
				case "<EM>":
					return "<i>";
				case "</EM>":
					return "</i>";
				case "<U>":
					return sTag.ToLower();
				case "</U>":
					return sTag.ToLower();
				case "<OL>":
					return sTag.ToLower();
				case "</OL>":
					return sTag.ToLower();
				case "<UL>":
					return sTag.ToLower();
				case "</UL>":
					return sTag.ToLower();
				case "<LI>":
					return sTag.ToLower();
				case "</LI>":
					return sTag.ToLower();
				case "<HR>":
					return sTag.ToLower();
				case "<TBODY>":
					return "";
				case "</TBODY>":
					return "";
				case "<TR>":
					return sTag.ToLower();
				case "</TR>":
					return sTag.ToLower();
				case "<TD>":
					return sTag.ToLower();
				case "</TD>":
					return sTag.ToLower();
				case "<SUP>":
					return sTag.ToLower();
				case "</SUP>":
					return sTag.ToLower();
				case "</STRIKE>":
					return "</span>";
				case "<STRIKE>":
					return "<span style=\"text-decoration:line-through\">";
				case "</FONT>":
					return "</span>";
				case "</A>":
					return sTag.ToLower();
				case "<TABLE>":
					return sTag.ToLower();
				case "</TABLE>":
					return sTag.ToLower();
				case "<P align=center>":
					return "<p style=\"text-align:center;\">";
				case "<P align=right>":
					return "<p style=\"text-align:right;\">";
				case "<P align=justify>":
					return "<p style=\"text-align:justify;\">";
				default: break;
			}

			return ConvertTagWithAttribute(sTag);
		}
		#endregion
		#region Public Methods

		/// <summary>
		/// '&lt;' starts capturing a tag, '&lt;' included, and the next '&gt;' ends it and sends it
		/// to ConvertTag. A '&gt;' outside a tag is copied as text. Characters after a '&lt;' that
		/// is never closed stay in sTag and are not emitted.
		/// </summary>
		public string ParseText(string sText)
		{
			string _Xhtml = "";
			string sTag = "";
			bool _isTagStart = false;

			for (int i=0; i<sText.Length; i++)
			{
				if (sText[i] == '<') _isTagStart = true;

				if (_isTagStart) sTag += sText[i];
				else _Xhtml += sText[i];

				if (sText[i] == '>')
				{
					if (_isTagStart)
					{
						_isTagStart = false;
						_Xhtml += ConvertTag(sTag);
						sTag = "";
					}
				}
			}

			return _Xhtml;
		}

		#endregion
	}
}
