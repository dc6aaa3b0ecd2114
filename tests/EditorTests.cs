/*
 * Renders Editor instances straight into a string, with no page or request. The tests check the
 * toolbar markup, the round trip of posted text into the visible area and the hidden field, and
 * the Xhtml conversion.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Web.UI;
using ActiveUp.WebControls.HtmlTextBox;
using Xunit;

namespace HtmlTextBox.Tests
{
	/// <summary>
	/// The Editor and its tools, rendered in-process.
	/// </summary>
	public class EditorTests
	{
		internal static string Render(Editor editor)
		{
			StringWriter html = new StringWriter();
			// RenderControl runs Render only, so OnPreRender and its script registration through
			// Page never run here.
			editor.RenderControl(new HtmlTextWriter(html));
			return html.ToString();
		}

		[Fact]
		public void AddedToolbarRendersOnlyItsButtons()
		{
			Editor editor = new Editor();
			editor.ID = "editor1";
			editor.Toolbars.Add("TEST");
			editor.Toolbars[0].Tools.Add(PredefinedTool.Bold);
			editor.Toolbars[0].Tools.Add(PredefinedTool.Separator);
			editor.Toolbars[0].Tools.Add(PredefinedTool.Email);
			editor.EnsureToolsCreated();

			string html = Render(editor);
			// The added toolbar keeps EnsureToolsCreated from adding the Default one, so Italic
			// never appears; Separator renders as text, not as a button.
			Assert.Single(editor.Toolbars);
			Assert.Contains("<div title=\"TEST\"><button type=\"button\" onclick=\"htb_tool('editor1','Bold')\">Bold</button>", html);
			Assert.Contains("htb_tool('editor1','Email')", html);
			Assert.DoesNotContain("Italic", html);
		}

		[Fact]
		public void EditorWithoutToolbarRendersTheDefaultOne()
		{
			Editor editor = new Editor();
			editor.ID = "EditBox";
			// Render calls EnsureToolsCreated itself, so the later call finds one toolbar and adds
			// nothing.
			string html = Render(editor);
			editor.EnsureToolsCreated();

			Assert.Single(editor.Toolbars);
			foreach (PredefinedTool tool in Enum.GetValues(typeof(PredefinedTool)))
				Assert.Equal(tool != PredefinedTool.Separator, html.Contains("htb_tool('EditBox','" + tool + "')"));
		}

		[Fact]
		public void PostedTextIsKeptAndRenderedBack()
		{
			Editor editor = new Editor();
			editor.ID = "htbContent";
			NameValueCollection form = new NameValueCollection();
			form["htbContent"] = "<p>a \"quoted\" <b>word</b></p>";
			((IPostBackDataHandler)editor).LoadPostData("htbContent", form);

			Assert.Equal("<p>a \"quoted\" <b>word</b></p>", editor.Text);
			string html = Render(editor);
			Assert.Contains(">" + editor.Text + "</div>", html);
			// The div gets the text unencoded, while the hidden field is attribute-encoded: < and
			// " become &lt; and &quot; and > stays, so <b> turns into &lt;b>.
			Assert.Contains("name=\"htbContent\" value=\"&lt;p>a &quot;quoted&quot; &lt;b>word&lt;/b>&lt;/p>\"", html);
		}

		[Theory]
		[InlineData("<FONT color=#ff0000>red</FONT>", "<span style=\"color:#ff0000\">red</span>")]
		[InlineData("<P align=center>a<BR>b</P>", "<p style=\"text-align:center;\">a<br />b</p>")]
		[InlineData("<TABLE border=1><TBODY><TR><TD align=center>a</TD></TR></TBODY></TABLE>", "<table border=\"1\" ><tr><td align=\"center\" >a</td></tr></table>")]
		[InlineData("<TABLE><TR><TD>a</TD><TD vAlign=top>b</TD></TR></TABLE>", "<table><tr><td>a</td><td valign=\"top\" >b</td></tr></table>")]
		[InlineData("<FONT face=Arial size=+1>a</FONT><FONT size=\"2\">b</FONT>", "<span style=\"font-family:Arial;font-size:medium\">a</span><span style=\"font-size:x-small\">b</span>")]
		[InlineData("<A href=\"http://x.org/\" target=_blank>x</A>", "<a href=\"http://x.org/\">x</a>")]
		[InlineData("<IMG style=\"WIDTH: 50%; HEIGHT: 20px\" alt=\"a b\" src=\"x.png\" border=0>", "<img width=\"50%\" height=\"20\"  alt=\"a b\" src=\"x.png\" border=\"0\" >")]
		public void XhtmlConvertsText(string text, string xhtml)
		{
			Editor editor = new Editor();
			editor.Text = text;
			// Each case pins the exact parser output, including the spaces before >; reading Xhtml
			// must leave Text as it was set.
			Assert.Equal(xhtml, editor.Xhtml);
			Assert.Equal(text, editor.Text);
		}
	}
}
