// Stand-in for Decal's own host part (a host program that no registry serves): loads one plug-in and its view,
// raises the game's login, logoff, chat and typed-line events, lets a user change a view control,
// and writes to a TextWriter what the plug-in shows in chat and sends to the game.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Decal.Adapter.Wrappers;

namespace Decal.Adapter{
	public class StandInHost{
		private TextWriter output;
		private CoreManager core = new CoreManager();
		private PluginBase plugin;
		private Dictionary<string, ControlWrapper> controls = new Dictionary<string, ControlWrapper>();

		public StandInHost(TextWriter output){
			this.output = output;
		}

		public void Load(PluginBase plugin){
			Type type = plugin.GetType();
			this.plugin = plugin;
			plugin.core = core;
			plugin.host = new PluginHost(output);
			plugin.path = System.IO.Path.GetDirectoryName(type.Assembly.Location) + System.IO.Path.DirectorySeparatorChar;

			ViewAttribute view = (ViewAttribute)Attribute.GetCustomAttribute(type, typeof(ViewAttribute));
			using(Stream xml = type.Assembly.GetManifestResourceStream(view.Resource)){
				foreach(XElement control in XDocument.Load(xml).Descendants("control")){
					string progid = (string)control.Attribute("progid");
					if(progid == "DecalControls.Choice")
						controls[(string)control.Attribute("name")] = new ChoiceWrapper();
					else if(progid == "DecalControls.Checkbox")
						controls[(string)control.Attribute("name")] = new CheckBoxWrapper();
				}
			}

			BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			foreach(FieldInfo field in type.GetFields(members)){
				ControlReferenceAttribute reference = (ControlReferenceAttribute)Attribute.GetCustomAttribute(field, typeof(ControlReferenceAttribute));
				if(reference != null)
					field.SetValue(plugin, controls[reference.Control]);
			}
			if(Attribute.IsDefined(type, typeof(WireUpControlEventsAttribute))){
				foreach(MethodInfo method in type.GetMethods(members)){
					ControlEventAttribute hook = (ControlEventAttribute)Attribute.GetCustomAttribute(method, typeof(ControlEventAttribute));
					if(hook != null){
						ControlWrapper control = controls[hook.Control];
						EventInfo controlEvent = control.GetType().GetEvent(hook.EventName);
						controlEvent.AddEventHandler(control, Delegate.CreateDelegate(controlEvent.EventHandlerType, plugin, method));
					}
				}
			}
			plugin.start();
		}

		public void Unload(){
			plugin.stop();
		}

		public void Login(string server){
			core.CharacterFilter.login(server);
		}

		public void Logoff(){
			core.CharacterFilter.logoff();
		}

		public void ChatArrives(string text){
			if(!core.chatBoxMessage(text))
				output.WriteLine("chat [game] " + text);
		}

		public void Type(string text){
			if(!core.commandLineText(text))
				output.WriteLine("sent to game: " + text);
		}

		public void Change(string control, string value){
			controls[control].change(value);
		}

		public void ShowView(){
			foreach(KeyValuePair<string, ControlWrapper> control in controls)
				output.WriteLine("view {0} = {1}", control.Key, control.Value.value);
		}
	}
}
