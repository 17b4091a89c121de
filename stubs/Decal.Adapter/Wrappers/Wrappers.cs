// Stand-in for Decal's Decal.Adapter.Wrappers (a host program that no registry serves): the character filter and the view's controls.
using System;

namespace Decal.Adapter.Wrappers{
	public class CharacterFilter{
		public event EventHandler LoginComplete;
		public event EventHandler<LogoffEventArgs> Logoff;

		public string Server {get; private set;}

		internal void login(string server){
			Server = server;
			if(LoginComplete != null)
				LoginComplete(this, EventArgs.Empty);
		}

		internal void logoff(){
			if(Logoff != null)
				Logoff(this, new LogoffEventArgs());
		}
	}

	public class LogoffEventArgs : EventArgs{
	}

	public abstract class ControlWrapper{
		internal abstract string value {get;}
		internal abstract void change(string value);
	}

	public class ChoiceWrapper : ControlWrapper{
		public event EventHandler<IndexChangeEventArgs> Change;

		public int Selected {get; set;}

		internal override string value{
			get {return Selected.ToString();}
		}

		internal override void change(string value){
			Selected = Int32.Parse(value);
			if(Change != null)
				Change(this, new IndexChangeEventArgs());
		}
	}

	public class CheckBoxWrapper : ControlWrapper{
		public event EventHandler<CheckBoxChangeEventArgs> Change;

		public bool Checked {get; set;}

		internal override string value{
			get {return Checked.ToString();}
		}

		internal override void change(string value){
			Checked = Boolean.Parse(value);
			if(Change != null)
				Change(this, new CheckBoxChangeEventArgs());
		}
	}
}
