using System;
using System.IO;
using System.Linq;
using Decal.Adapter;
using SocietyAid.Properties;
using Xunit;

// The settings are one shared store: no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SocietyAid.Tests{
	public class PluginCoreTests{
		private StringWriter output;
		private StandInHost host;

		public PluginCoreTests(){
			Settings.Default.Reset();
		}

		private void start(string server){
			output = new StringWriter();
			host = new StandInHost(output);
			host.Load(new PluginCore());
			host.Login(server);
		}

		private string[] shown(){
			return output.ToString().Split(new[] {Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries);
		}

		// Unloads without logging off, drops the settings held in memory, then loads and logs in anew.
		private string[] restartAndView(){
			host.Unload();
			Settings.Default.Reload();
			start("Morningthaw");
			host.ShowView();
			return shown();
		}

		[Fact]
		public void loginShowsTheLinesAndSetsTheViewFromTheSettings(){
			Settings.Default.lfgChatColor = 22;
			Settings.Default.lfgW3 = true;
			start("Morningthaw");
			host.ShowView();
			string[] lines = shown();
			Assert.Equal("chat [colour 5, window 1] SocietyAid by Quillfeather of Morningthaw [Loaded]", lines[0]);
			Assert.Contains("chat [colour 5, window 1] You can squelch all of Little-jorra's characters by using the /ss command.", lines);
			Assert.Contains("chat [colour 5, window 1] If you see any other characters of hers that are not included in this plugin, please send the character name to Quillfeather.", lines);
			Assert.Contains("chat [colour 5, window 1] Shorcut: Use /so to chat to society.", lines);
			Assert.Contains("view lfgChatColor = 11", lines);
			Assert.Contains("view lfgW3 = True", lines);
			Assert.Contains("view lfgW4 = False", lines);
		}
	}
}
