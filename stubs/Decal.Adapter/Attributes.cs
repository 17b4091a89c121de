// Stand-in for Decal's Decal.Adapter (a host program that no registry serves): the attributes that tie a plug-in to its view.
using System;

namespace Decal.Adapter{
	public class WireUpControlEventsAttribute : Attribute{
	}

	public class ViewAttribute : Attribute{
		public ViewAttribute(string resource){
			Resource = resource;
		}

		public string Resource {get; private set;}
	}

	public class ControlReferenceAttribute : Attribute{
		public ControlReferenceAttribute(string control){
			Control = control;
		}

		public string Control {get; private set;}
	}

	public class ControlEventAttribute : Attribute{
		public ControlEventAttribute(string control, string eventName){
			Control = control;
			EventName = eventName;
		}

		public string Control {get; private set;}
		public string EventName {get; private set;}
	}
}
