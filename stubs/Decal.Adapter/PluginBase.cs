// Stand-in for Decal's Decal.Adapter (a host program that no registry serves): only what SocietyAid's PluginCore uses.
using System;

namespace Decal.Adapter{
	public abstract class PluginBase{
		internal CoreManager core;
		internal PluginHost host;
		internal string path;

		protected CoreManager Core{
			get {return core;}
		}

		protected PluginHost Host{
			get {return host;}
		}

		protected string Path{
			get {return path;}
		}

		protected abstract void Startup();
		protected abstract void Shutdown();

		internal void start(){
			Startup();
		}

		internal void stop(){
			Shutdown();
		}
	}

	public class CoreManager{
		public event EventHandler<ChatTextInterceptEventArgs> ChatBoxMessage;
		public event EventHandler<ChatParserInterceptEventArgs> CommandLineText;
		private Wrappers.CharacterFilter characterFilter = new Wrappers.CharacterFilter();

		public Wrappers.CharacterFilter CharacterFilter{
			get {return characterFilter;}
		}

		internal bool chatBoxMessage(string text){
			ChatTextInterceptEventArgs e = new ChatTextInterceptEventArgs(text);
			if(ChatBoxMessage != null)
				ChatBoxMessage(this, e);
			return e.Eat;
		}

		internal bool commandLineText(string text){
			ChatParserInterceptEventArgs e = new ChatParserInterceptEventArgs(text);
			if(CommandLineText != null)
				CommandLineText(this, e);
			return e.Eat;
		}
	}

	public class PluginHost{
		private HooksWrapper actions;

		internal PluginHost(System.IO.TextWriter output){
			actions = new HooksWrapper(output);
		}

		public HooksWrapper Actions{
			get {return actions;}
		}
	}

	public class HooksWrapper{
		private System.IO.TextWriter output;

		internal HooksWrapper(System.IO.TextWriter output){
			this.output = output;
		}

		public void AddChatText(string text, int color){
			AddChatText(text, color, 0);
		}

		public void AddChatText(string text, int color, int window){
			output.WriteLine("chat [colour {0}, window {1}] {2}", color, window, text);
		}

		public void InvokeChatParser(string text){
			output.WriteLine("sent to game: " + text);
		}
	}
}
