// Stand-in for Decal's Decal.Adapter (a host program that no registry serves): the event arguments that PluginCore takes.
using System;

namespace Decal.Adapter{
	public class IndexChangeEventArgs : EventArgs{
	}

	public class CheckBoxChangeEventArgs : EventArgs{
	}

	public abstract class InterceptEventArgs : EventArgs{
		protected InterceptEventArgs(string text){
			Text = text;
		}

		public string Text {get; private set;}
		public bool Eat {get; set;}
	}

	public class ChatTextInterceptEventArgs : InterceptEventArgs{
		internal ChatTextInterceptEventArgs(string text) : base(text){
		}
	}

	public class ChatParserInterceptEventArgs : InterceptEventArgs{
		internal ChatParserInterceptEventArgs(string text) : base(text){
		}
	}
}
