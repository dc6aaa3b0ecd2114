/*
 * Runs the sample site's start script as a child process, once for the whole test class, and
 * drives its pages over HTTP. Site waits until the site answers, then GETs pages and posts forms
 * rebuilt from the previous response, so view state and hidden fields carry over between steps;
 * Dispose ends the process. SiteTests checks the rendered tools, the files they list, and a full
 * add, duplicate, select, update, preview and delete cycle of the content manager.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Xunit;

namespace HtmlTextBox.Tests
{
	/// <summary>
	/// The sample site, started with its start script and used as a browser does: forms posted with their view state.
	/// </summary>
	public class Site : IDisposable
	{
		/// <summary>
		/// Four levels up from the test binaries, then into the sample site folder.
		/// </summary>
		private static string Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../HtmlTextBox2");
		private Process process;
		private HttpClient client = new HttpClient();

		public Site()
		{
			// HTB_PORT, 8090 by default, is also passed to the start script, so the server and the
			// client use the same port.
			string port = Environment.GetEnvironmentVariable("HTB_PORT") ?? "8090";
			ProcessStartInfo start = new ProcessStartInfo("bash", Path.Combine(Root, "start"));
			start.UseShellExecute = false;
			start.EnvironmentVariables["HTB_PORT"] = port;
			this.process = Process.Start(start);
			this.client.BaseAddress = new Uri("http://127.0.0.1:" + port + "/");
			this.client.Timeout = TimeSpan.FromSeconds(120);
			// Polls one page about once a second for up to 120 tries. Refused connections arrive
			// wrapped in AggregateException by .Result and are ignored, and a failing status
			// retries too.
			for (int i = 0; i < 120; i++)
			{
				try
				{
					if (this.client.GetAsync("codebehind.cs.aspx").Result.IsSuccessStatusCode)
						return;
				}
				catch (AggregateException)
				{
				}
				Thread.Sleep(1000);
			}
			throw new TimeoutException("the site did not start");
		}

		public static string Library(string folder)
		{
			return Path.Combine(Root, "src", "library", folder);
		}

		public string Get(string path)
		{
			return this.client.GetStringAsync(path).Result;
		}

		/// <summary>
		/// Posts the form of a page as a browser does (enabled fields, the selected options), with some fields set.
		/// </summary>
		public string Post(string path, string page, params string[] fields)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			// Group 2 is the attribute text, which may hold > inside double quotes; group 3 is a
			// select's body up to </select>, and is empty for inputs.
			foreach (Match field in Regex.Matches(page, "<(input|select)((?:[^>\"]|\"[^\"]*\")*)>(.*?</select>)?", RegexOptions.Singleline))
			{
				Dictionary<string, string> attributes = new Dictionary<string, string> { { "value", "" } };
				foreach (Match attribute in Regex.Matches(field.Groups[2].Value, "(\\w+)=\"([^\"]*)\""))
					attributes[attribute.Groups[1].Value] = HttpUtility.HtmlDecode(attribute.Groups[2].Value);
				// && binds tighter than ||, so only submit buttons are skipped by type; the
				// pressed button is added through fields, as a browser sends only that one.
				if (!attributes.ContainsKey("name") || attributes.ContainsKey("disabled") || attributes.ContainsKey("type") && attributes["type"] == "submit")
					continue;
				// A select posts the option marked selected, else its first option; with no option
				// at all, the failed group yields an empty string.
				Match option = Regex.Match(field.Groups[3].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
				if (!option.Success)
					option = Regex.Match(field.Groups[3].Value, "<option value=\"([^\"]*)\"");
				form[attributes["name"]] = field.Groups[1].Value == "select" ? HttpUtility.HtmlDecode(option.Groups[1].Value) : attributes["value"];
			}
			// fields alternate name and value and override the parsed values; an odd count throws
			// IndexOutOfRangeException.
			for (int i = 0; i < fields.Length; i += 2)
				form[fields[i]] = fields[i + 1];
			HttpResponseMessage response = this.client.PostAsync(path, new FormUrlEncodedContent(form)).Result;
			string html = response.Content.ReadAsStringAsync().Result;
			// The response body serves as the failure message.
			Assert.True(response.IsSuccessStatusCode, html);
			return html;
		}

		public void Dispose()
		{
			// kill sends SIGTERM to the started bash process, and the test then waits for that
			// process to exit.
			Process.Start("kill", this.process.Id.ToString()).WaitForExit();
			this.process.WaitForExit();
		}
	}

	/// <summary>
	/// Each page of the sample site does its job.
	/// </summary>
	public class SiteTests : IClassFixture<Site>
	{
		private Site site;

		public SiteTests(Site site)
		{
			this.site = site;
		}

		private static void AssertOffersImages(string page, string folder, string url)
		{
			string[] files = Directory.GetFiles(Site.Library(folder));
			// Without this check, an empty folder would let the loop pass without checking
			// anything.
			Assert.NotEmpty(files);
			foreach (string file in files)
				Assert.Contains("\"" + url + Path.GetFileName(file) + "\"", page);
		}

		[Fact]
		public void CodebehindPageShowsItsToolbarAndImageLibrary()
		{
			string page = this.site.Get("codebehind.cs.aspx");

			Assert.Contains("<div title=\"TEST\"><button type=\"button\" onclick=\"htb_tool('editor1','Bold')\">Bold</button>", page);
			Assert.Contains("<optgroup label=\"Logos\">", page);
			AssertOffersImages(page, "logos", "library/logos/");
			string script = Regex.Match(page, "<script src=\"([^\"]*)\"").Groups[1].Value;
			// The src is attribute-encoded and starts with a slash; decoding it and trimming the
			// slash give a path the client resolves against its base address.
			Assert.Contains("function htb_exec", this.site.Get(HttpUtility.HtmlDecode(script).TrimStart('/')));
		}

		[Fact]
		public void ApiSamplesShowTheirToolsWithTheirFiles()
		{
			Assert.Contains("<input type=\"color\" title=\"Colour\" onchange=\"htb_exec('EditBox','foreColor',this.value)\" />", this.site.Get("api_samples/colorpicker.cs.aspx"));
			// The sample page sits in api_samples, so its folder URL climbs one level.
			AssertOffersImages(this.site.Get("api_samples/emoticonpicker.cs.aspx"), "emoticons", "../library/emoticons/");
			string templates = this.site.Get("api_samples/templatemanager.cs.aspx");
			Assert.Contains("htb_tool('EditBox','Bold')", templates);
			Assert.Contains("<option value=\"&lt;h1>Press release&lt;/h1>", templates);
			Assert.Contains(">Newsletter Template</option>", templates);
		}

		[Fact]
		public void ContentManagerAddsListsUpdatesPreviewsAndDeletesContent()
		{
			// A fresh code per run keeps the test from colliding with rows that earlier runs left
			// in the database.
			string code = "c" + Guid.NewGuid().ToString("N").Substring(0, 8), path = "contentmanager.cs.aspx";
			// Setting __EVENTTARGET to a control's name posts back as if that link or list had
			// fired.
			string page = this.site.Post(path, this.site.Get(path), "__EVENTTARGET", "lbtAddNew");
			page = this.site.Post(path, page, "txbCode", code, "txbTitle", "First", "htbContent", "<p>Hello <b>world</b></p>", "btnUpdate", "Update");
			Assert.Contains(code + " has been added.", page);

			// Adding the same code a second time must be refused with a message.
			page = this.site.Post(path, this.site.Post(path, page, "__EVENTTARGET", "lbtAddNew"), "txbCode", code, "txbTitle", "Again", "btnUpdate", "Update");
			Assert.Contains("already exist", page);
			page = this.site.Post(path, page, "btnCancel", "Cancel");
			Assert.Contains("<option value=\"" + code + "\">First</option>", page);

			page = this.site.Post(path, page, "__EVENTTARGET", "ddlContentList", "ddlContentList", code);
			Assert.Contains("<input type=\"hidden\" id=\"htbContent_Text\" name=\"htbContent\" value=\"&lt;p>Hello &lt;b>world&lt;/b>&lt;/p>\" />", page);
			page = this.site.Post(path, page, "txbTitle", "Second", "htbContent", "<p>Bye</p>", "btnUpdate", "Update");
			Assert.Contains(code + " has been updated.", page);
			page = this.site.Post(path, page, "btnPreview", "Preview");
			Assert.Matches("<h2>Second</h2>\\s*<p>Code: " + code + "</p>\\s*<div><p>Bye</p></div>", page);

			page = this.site.Post(path, page, "__EVENTTARGET", "lbtDeleteSelected");
			Assert.Contains(code + " has been deleted.", page);
			Assert.DoesNotContain("<option value=\"" + code + "\"", page);

			// Adding the deleted code again and deleting it once more checks that a code can be
			// reused after deletion.
			page = this.site.Post(path, this.site.Post(path, page, "__EVENTTARGET", "lbtAddNew"), "txbCode", code, "txbTitle", "Third", "btnUpdate", "Update");
			page = this.site.Post(path, page, "__EVENTTARGET", "lbtDeleteSelected");
			Assert.Contains(code + " has been deleted.", page);
			Assert.DoesNotContain("<option value=\"" + code + "\"", page);
		}
	}
}
