// Example host: does Decal's part for SocietyAid at a console, on the stand-in in stubs/Decal.Adapter.
// Usage: DecalHost SERVER; each line of input is typed (/ or @), changes a control (!set CONTROL VALUE),
// shows the view (!view), or else arrives as a chat line.
using System;
using Decal.Adapter;

namespace DecalHost{
	class Program{
		static void Main(string[] args){
			StandInHost host = new StandInHost(Console.Out);
			host.Load(new SocietyAid.PluginCore());
			host.Login(args[0]);
			string line;
			while((line = Console.ReadLine()) != null){
				if(line.StartsWith("/") || line.StartsWith("@")){
					host.Type(line);
				} else if(line.StartsWith("!set ")){
					string[] words = line.Split(' ');
					host.Change(words[1], words[2]);
				} else if(line.Equals("!view")){
					host.ShowView();
				} else {
					host.ChatArrives(line);
				}
			}
			host.Logoff();
			host.Unload();
		}
	}
}
