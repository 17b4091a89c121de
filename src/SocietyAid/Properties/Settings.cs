// The plug-in's own user settings: each channel's chat colour and the chat windows it is written to.
using System.Configuration;

namespace SocietyAid.Properties{
	/// <summary>
	/// Each property here is a typed wrapper over the string-keyed store that
	/// ApplicationSettingsBase provides. The string passed to the indexer must match the property's
	/// own name exactly. If it does not, the indexer throws SettingsPropertyNotFoundException
	/// instead of returning a value.
	/// </summary>
	public sealed class Settings : ApplicationSettingsBase{
		/// <summary>
		/// Synchronized wraps the single instance, created once during type initialization, so that
		/// reads and writes from several threads go through one lock.
		/// </summary>
		private static Settings defaultInstance = (Settings)Synchronized(new Settings());

		/// <summary>
		/// Every caller shares this one instance, so a value set here is seen by all later readers.
		/// Changes stay in memory until Save is called on it.
		/// </summary>
		public static Settings Default{
			get {return defaultInstance;}
		}

		/// <summary>
		/// When no stored user value exists, the text "32" in DefaultSettingValue is converted to
		/// the int 32. That is the value a fresh user reads back.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("32")]
		public int socChatColor{
			// The indexer returns object, so this cast unboxes the value. A stored value of any
			// type other than int would throw InvalidCastException here.
			get {return (int)this["socChatColor"];}
			set {this["socChatColor"] = value;}
		}

		/// <summary>
		/// Same pattern as socChatColor, differing only in prefix and key.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("32")]
		public int genChatColor{
			get {return (int)this["genChatColor"];}
			set {this["genChatColor"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("32")]
		public int tradeChatColor{
			get {return (int)this["tradeChatColor"];}
			set {this["tradeChatColor"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("32")]
		public int lfgChatColor{
			get {return (int)this["lfgChatColor"];}
			set {this["lfgChatColor"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("32")]
		public int rpChatColor{
			get {return (int)this["rpChatColor"];}
			set {this["rpChatColor"] = value;}
		}

		/// <summary>
		/// This is the last of the six int colour settings, one for each prefix: soc, gen, trade,
		/// lfg, rp and alleg.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("32")]
		public int allegChatColor{
			get {return (int)this["allegChatColor"];}
			set {this["allegChatColor"] = value;}
		}

		/// <summary>
		/// From here on, each of the six prefixes gets five bool flags: Main and W1 to W4, making
		/// 30 in all. Each one parses its default "False", so a new user starts with every flag
		/// off.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool socMain{
			// The (bool) cast unboxes the stored value, just as the int getters do. The setter
			// boxes the value again on the way in.
			get {return (bool)this["socMain"];}
			set {this["socMain"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool socW1{
			get {return (bool)this["socW1"];}
			set {this["socW1"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool socW2{
			get {return (bool)this["socW2"];}
			set {this["socW2"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool socW3{
			get {return (bool)this["socW3"];}
			set {this["socW3"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool socW4{
			get {return (bool)this["socW4"];}
			set {this["socW4"] = value;}
		}

		/// <summary>
		/// These are the five flags for the gen prefix, in the same order as soc.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool genMain{
			get {return (bool)this["genMain"];}
			set {this["genMain"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool genW1{
			get {return (bool)this["genW1"];}
			set {this["genW1"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool genW2{
			get {return (bool)this["genW2"];}
			set {this["genW2"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool genW3{
			get {return (bool)this["genW3"];}
			set {this["genW3"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool genW4{
			get {return (bool)this["genW4"];}
			set {this["genW4"] = value;}
		}

		/// <summary>
		/// These are the five flags for the trade prefix.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool tradeMain{
			get {return (bool)this["tradeMain"];}
			set {this["tradeMain"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool tradeW1{
			get {return (bool)this["tradeW1"];}
			set {this["tradeW1"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool tradeW2{
			get {return (bool)this["tradeW2"];}
			set {this["tradeW2"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool tradeW3{
			get {return (bool)this["tradeW3"];}
			set {this["tradeW3"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool tradeW4{
			get {return (bool)this["tradeW4"];}
			set {this["tradeW4"] = value;}
		}

		/// <summary>
		/// These are the five flags for the lfg prefix.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool lfgMain{
			get {return (bool)this["lfgMain"];}
			set {this["lfgMain"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool lfgW1{
			get {return (bool)this["lfgW1"];}
			set {this["lfgW1"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool lfgW2{
			get {return (bool)this["lfgW2"];}
			set {this["lfgW2"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool lfgW3{
			get {return (bool)this["lfgW3"];}
			set {this["lfgW3"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool lfgW4{
			get {return (bool)this["lfgW4"];}
			set {this["lfgW4"] = value;}
		}

		/// <summary>
		/// These are the five flags for the rp prefix.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool rpMain{
			get {return (bool)this["rpMain"];}
			set {this["rpMain"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool rpW1{
			get {return (bool)this["rpW1"];}
			set {this["rpW1"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool rpW2{
			get {return (bool)this["rpW2"];}
			set {this["rpW2"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool rpW3{
			get {return (bool)this["rpW3"];}
			set {this["rpW3"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool rpW4{
			get {return (bool)this["rpW4"];}
			set {this["rpW4"] = value;}
		}

		/// <summary>
		/// These are the five flags for the alleg prefix, the last group.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool allegMain{
			get {return (bool)this["allegMain"];}
			set {this["allegMain"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool allegW1{
			get {return (bool)this["allegW1"];}
			set {this["allegW1"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool allegW2{
			get {return (bool)this["allegW2"];}
			set {this["allegW2"] = value;}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool allegW3{
			get {return (bool)this["allegW3"];}
			set {this["allegW3"] = value;}
		}

		/// <summary>
		/// A new setting needs the UserScopedSetting attribute, a default and a matching key
		/// string. Without the attribute, the property is not registered as a setting, and the
		/// indexer fails on it.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool allegW4{
			get {return (bool)this["allegW4"];}
			set {this["allegW4"] = value;}
		}
	}
}
