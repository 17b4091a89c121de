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
			// xUnit builds a new instance for each test, so every test starts from default
			// settings.
			Settings.Default.Reset();
		}

		private void start(string server){
			// Each start gets a new writer, so shown() returns only what was written since the
			// last start.
			output = new StringWriter();
			host = new StandInHost(output);
			host.Load(new PluginCore());
			host.Login(server);
		}

		private string[] shown(){
			// Blank entries are dropped, so indices count only written lines.
			return output.ToString().Split(new[] {Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries);
		}

		// Unloads without logging off, drops the settings held in memory, then loads and logs in anew.
		private string[] restartAndView(){
			// Since there is no logoff and Reload then drops unsaved values, any control value
			// seen after the restart must have been saved when that control changed.
			host.Unload();
			Settings.Default.Reload();
			start("Morningthaw");
			host.ShowView();
			return shown();
		}

		[Fact]
		public void loginShowsTheLinesAndSetsTheViewFromTheSettings(){
			// The saved colour 22 should appear as dropdown index 11, which is where 22 sits in
			// the colour list of eachDropdownEntryMapsToItsColourAndBack.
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

		[Fact]
		public void aPickedColourIsSavedAndShownAfterARestart(){
			start("Morningthaw");
			// Index 11 maps to colour 22. With no window ticked for trade, the line goes to window
			// 0.
			host.Change("tradeChatColor", "11");
			host.ChatArrives("[Trade] WTS pack");
			Assert.Contains("chat [colour 22, window 0] [Trade] WTS pack", shown());
			Assert.Contains("view tradeChatColor = 11", restartAndView());
		}

		[Fact]
		public void aTickedOrUntickedWindowIsSavedAndShownAfterARestart(){
			start("Morningthaw");
			host.Change("allegW4", "true");
			host.Change("rpMain", "true");
			// Unticking is saved as well, so rpMain ends False after the restart.
			host.Change("rpMain", "false");
			string[] lines = restartAndView();
			Assert.Contains("view allegW4 = True", lines);
			Assert.Contains("view rpMain = False", lines);
		}

		[Fact]
		public void aChannelLineIsEatenAndWrittenToItsTickedWindow(){
			start("Morningthaw");
			host.Change("socW1", "true");
			// Index 9 maps to colour 12, and a ticked W1 sends the line to window 2.
			host.Change("socChatColor", "9");
			host.ChatArrives("[Society] Ann says, \"hi\"");
			host.ChatArrives("You say, \"hi\"");
			string[] lines = shown();
			// The eaten Society line never shows as "chat [game]"; the untagged line does, because
			// it is left to the game.
			Assert.Equal("chat [colour 12, window 2] [Society] Ann says, \"hi\"", lines[lines.Length - 2]);
			Assert.Equal("chat [game] You say, \"hi\"", lines[lines.Length - 1]);
		}

		[Fact]
		public void soIsSentAsASocietyCommand(){
			start("Morningthaw");
			host.Type("/so hello");
			Assert.Equal("sent to game: /society hello", shown().Last());
		}

		[Fact]
		public void ssOnMorningthawSquelchesEachName(){
			start("Morningthaw");
			// Counting the login lines first lets Skip keep only what /ss sent, in the order the
			// names were squelched.
			int before = shown().Length;
			host.Type("/ss");
			Assert.Equal(new[] {
				"sent to game: /squelch -account Little-jorra",
				"sent to game: /squelch -account Jorraaaaa",
				"sent to game: /squelch -account Lady Jorra",
				"sent to game: /squelch -account Stiltwalker Knight"}, shown().Skip(before));
		}

		[Fact]
		public void logoffSavesAndNothingIsInterceptedAfterShutdown(){
			start("Morningthaw");
			// This value is set only in memory, so it can survive Reload only if Logoff saved it.
			Settings.Default.rpW2 = true;
			host.Logoff();
			Settings.Default.Reload();
			Assert.True(Settings.Default.rpW2);

			// After Unload the same chat and typed lines come out unchanged, showing that nothing
			// intercepts them any more.
			host.Unload();
			int before = shown().Length;
			host.Login("Morningthaw");
			host.ChatArrives("[Society] x");
			host.Type("/so x");
			host.Type("/ss");
			Assert.Equal(new[] {"chat [game] [Society] x", "sent to game: /so x", "sent to game: /ss"}, shown().Skip(before));
		}

		[Fact]
		public void aCaughtErrorIsAppendedToTheLogUnderOneHeader(){
			// The log sits beside the plug-in assembly, the same folder Load puts into the
			// plug-in's Path.
			string log = Path.Combine(Path.GetDirectoryName(typeof(PluginCore).Assembly.Location), "errorLog.txt");
			File.Delete(log);
			StringWriter closed = new StringWriter();
			// Writing to a disposed StringWriter throws ObjectDisposedException, so the plug-in's
			// chat output fails and reaches its error handling.
			closed.Dispose();
			host = new StandInHost(closed);
			host.Load(new PluginCore());
			host.Login("Darktide");
			string text = File.ReadAllText(log);
			File.Delete(log);
			Assert.StartsWith("\r\n\r\n====Error Log====\r\n", text);
			// One "====Error Log====" header must precede the entries, and exactly two "==Error
			// Start" entries must follow it.
			Assert.Single(text.Split(new[] {"====Error Log===="}, StringSplitOptions.None).Skip(1));
			Assert.Equal(2, text.Split(new[] {"==Error Start"}, StringSplitOptions.None).Length - 1);
			Assert.Contains("ObjectDisposedException", text);
		}

		[Fact]
		public void eachDropdownEntryMapsToItsColourAndBack(){
			// Dropdown index i stands for colours[i]. For example, index 9 gives 12 and index 12
			// gives 18.
			int[] colours = {32, 0, 2, 3, 4, 5, 6, 7, 8, 12, 13, 22, 18};
			start("Morningthaw");
			for(int i = 0; i < colours.Length; i++){
				host.Change("genChatColor", i.ToString());
				Assert.Equal(colours[i], Settings.Default.genChatColor);
			}
			for(int i = 0; i < colours.Length; i++){
				Settings.Default.genChatColor = colours[i];
				// Logging in again sets the view from the current setting without a reload.
				// ShowView output accumulates, so only the last genChatColor line is checked.
				host.Login("Morningthaw");
				host.ShowView();
				Assert.Equal("view genChatColor = " + i, shown().Last(line => line.StartsWith("view genChatColor")));
			}
		}

		[Fact]
		public void anUnknownSavedColourShowsTheFirstEntry(){
			// 99 is not in the colour list, so the dropdown falls back to index 0.
			Settings.Default.rpChatColor = 99;
			start("Morningthaw");
			host.ShowView();
			Assert.Contains("view rpChatColor = 0", shown());
		}

		[Theory]
		[InlineData("soc", "[Society]")]
		[InlineData("gen", "[General]")]
		[InlineData("trade", "[Trade]")]
		[InlineData("lfg", "[LFG]")]
		[InlineData("rp", "[Roleplay]")]
		[InlineData("alleg", "[Allegiance]")]
		public void eachTickedWindowGetsTheLineAndNoneTickedGivesWindowZero(string channel, string tag){
			start("Morningthaw");
			host.Change(channel + "ChatColor", "12");
			// Line "a" arrives with no window ticked, so it goes to window 0 in colour 18, the
			// colour for index 12.
			host.ChatArrives(tag + " a");
			foreach(string box in new[] {"Main", "W2", "W4"})
				host.Change(channel + box, "true");
			host.ChatArrives(tag + " b");
			// Only W1 and W3 remain ticked, so line "c" goes to windows 2 and 4.
			foreach(string box in new[] {"Main", "W1", "W2", "W3", "W4"})
				host.Change(channel + box, box == "W1" || box == "W3" ? "true" : "false");
			host.ChatArrives(tag + " c");
			// Skip(4) passes the four Morningthaw login lines. Control changes write nothing.
			Assert.Equal(new[] {
				"chat [colour 18, window 0] " + tag + " a",
				"chat [colour 18, window 1] " + tag + " b",
				"chat [colour 18, window 3] " + tag + " b",
				"chat [colour 18, window 5] " + tag + " b",
				"chat [colour 18, window 2] " + tag + " c",
				"chat [colour 18, window 4] " + tag + " c"}, shown().Skip(4));
		}

		[Theory]
		[InlineData("/so hi there", "/society hi there")]
		[InlineData("/so, hi there", "/society  hi there")]
		[InlineData("@so hi there", "/society hi there")]
		[InlineData("@so, hi there", "/society  hi there")]
		public void eachSoFormIsSentFromItsFifthCharacter(string typed, string sent){
			start("Morningthaw");
			host.Type(typed);
			Assert.Equal("sent to game: " + sent, shown().Last());
		}

		[Fact]
		public void otherLinesAndSsOffMorningthawAreLeftToTheGame(){
			start("Darktide");
			host.ChatArrives("[Fellowship] x");
			// A bare "/so" goes through unchanged, and off Morningthaw "/ss" is not expanded. Only
			// two login lines appear on Darktide.
			host.Type("/so");
			host.Type("/ss");
			Assert.Equal(new[] {
				"chat [colour 5, window 1] SocietyAid by Quillfeather of Morningthaw [Loaded]",
				"chat [colour 5, window 1] Shorcut: Use /so to chat to society.",
				"chat [game] [Fellowship] x",
				"sent to game: /so",
				"sent to game: /ss"}, shown());
		}
	}
}
