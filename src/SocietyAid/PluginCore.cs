/*
 * Takes incoming chat lines that start with a channel tag, hides them, and re-adds each one in a
 * chosen color to one or more chosen chat windows. It also rewrites a short typed prefix into the
 * full society chat command. Every dropdown and checkbox handler writes its value into
 * Properties.Settings.Default and saves at once, and loadControlSettings copies the stored values
 * back into the controls after login. Colors are stored as chat color codes but shown as dropdown
 * positions, so getChatColor and getChatColorID convert between the two. Startup subscribes the
 * character and chat events and Shutdown removes them in reverse, while every caught exception is
 * appended to errorLogFile.
 */
using System;
using Decal.Adapter;

namespace SocietyAid{
    /// <summary>
    /// WireUpControlEvents has Decal bind each ControlEvent-tagged method to the control of that
    /// name in the embedded view, so no handler below is called directly; ControlReference fields
    /// are filled from the same view by name.
    /// </summary>
    [WireUpControlEvents]
    [View("SocietyAid.ViewXML.mainView.xml")]
    public class PluginCore : PluginBase
	{
		#region Declare Control Variables
    	/// <summary>
    	/// One color dropdown per channel; its Selected value is a list position, not a color code,
    	/// and every read or write of it goes through getChatColor or getChatColorID.
    	/// </summary>
    	[ControlReference("socChatColor")]
		private Decal.Adapter.Wrappers.ChoiceWrapper socChatColor;
    	[ControlReference("genChatColor")]
		private Decal.Adapter.Wrappers.ChoiceWrapper genChatColor;
    	[ControlReference("tradeChatColor")]
		private Decal.Adapter.Wrappers.ChoiceWrapper tradeChatColor;
    	[ControlReference("lfgChatColor")]
		private Decal.Adapter.Wrappers.ChoiceWrapper lfgChatColor;
    	[ControlReference("rpChatColor")]
		private Decal.Adapter.Wrappers.ChoiceWrapper rpChatColor;
    	[ControlReference("allegChatColor")]
		private Decal.Adapter.Wrappers.ChoiceWrapper allegChatColor;

		//Society window check boxes
    	[ControlReference("socMain")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper socMain;
    	
    	/// <summary>
    	/// socMain and socW1 to socW4 choose where Society lines go: Core_ChatBoxMessage sends to
    	/// window 1 for Main and windows 2 to 5 for W1 to W4, and to window 0 when none is checked.
    	/// </summary>
    	[ControlReference("socW1")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper socW1;
    	
    	[ControlReference("socW2")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper socW2;
    	
    	[ControlReference("socW3")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper socW3;
    	
    	[ControlReference("socW4")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper socW4;
    	//////////////////////
    	
    	//General window checkboxes
    	[ControlReference("genMain")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper genMain;
    	
    	/// <summary>
    	/// Same window mapping as the Society boxes, applied to lines tagged [General].
    	/// </summary>
    	[ControlReference("genW1")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper genW1;
    	
    	[ControlReference("genW2")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper genW2;
    	
    	[ControlReference("genW3")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper genW3;
    	
    	[ControlReference("genW4")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper genW4;
    	//////////////////////
    	
    	//Trade window checkboxes
    	[ControlReference("tradeMain")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper tradeMain;
    	
    	/// <summary>
    	/// Same window mapping, applied to lines tagged [Trade].
    	/// </summary>
    	[ControlReference("tradeW1")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper tradeW1;
    	
    	[ControlReference("tradeW2")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper tradeW2;
    	
    	[ControlReference("tradeW3")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper tradeW3;
    	
    	[ControlReference("tradeW4")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper tradeW4;
    	/////////////////////
    	
    	//LFG window checkboxes
    	[ControlReference("lfgMain")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper lfgMain;
    	
    	/// <summary>
    	/// Same window mapping, applied to lines tagged [LFG].
    	/// </summary>
    	[ControlReference("lfgW1")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper lfgW1;
    	
    	[ControlReference("lfgW2")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper lfgW2;
    	
    	[ControlReference("lfgW3")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper lfgW3;
    	
    	[ControlReference("lfgW4")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper lfgW4;
    	/////////////////////
    	
    	//Roleplay window checkboxes
    	[ControlReference("rpMain")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper rpMain;
    	
    	/// <summary>
    	/// Same window mapping, applied to lines tagged [Roleplay].
    	/// </summary>
    	[ControlReference("rpW1")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper rpW1;
    	
    	[ControlReference("rpW2")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper rpW2;
    	
    	[ControlReference("rpW3")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper rpW3;
    	
    	[ControlReference("rpW4")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper rpW4;
    	/////////////////////
    	
    	//Allegiance window checkboxes
    	[ControlReference("allegMain")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper allegMain;
    	
    	/// <summary>
    	/// Same window mapping, applied to lines tagged [Allegiance].
    	/// </summary>
    	[ControlReference("allegW1")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper allegW1;
    	
    	[ControlReference("allegW2")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper allegW2;
    	
    	[ControlReference("allegW3")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper allegW3;
    	
    	[ControlReference("allegW4")]
    	private Decal.Adapter.Wrappers.CheckBoxWrapper allegW4;
    	//////////////////////
    	#endregion
    	
    	#region Control Events
		
    	
    	
    	
    	///////////////////
		#region Chat Color Dropdowns
        [ControlEvent("socChatColor", "Change")]
        private void socChatColor_Change(object sender, Decal.Adapter.IndexChangeEventArgs args)
        {
        	// Reads the control rather than args and converts the position to a color code before
        	// storing, so position 9 is saved as 12. Save runs on every change, so the choice is
        	// already on disk even without a clean logoff. Any exception, including one from Save,
        	// goes to the error log instead of up into Decal.
        	try{
	            Properties.Settings.Default.socChatColor = getChatColor(socChatColor.Selected);
	            Properties.Settings.Default.Save();
		    } catch(Exception ex){
		        errorLogging.LogError(errorLogFile, ex);
		    }
        }
        
        /// <summary>
        /// Same pattern for the General color; the stored code is what Core_ChatBoxMessage passes
        /// to AddChatText.
        /// </summary>
        [ControlEvent("genChatColor", "Change")]
        private void genChatColor_Change(object sender, Decal.Adapter.IndexChangeEventArgs args)
        {
        	try{
	            Properties.Settings.Default.genChatColor = getChatColor(genChatColor.Selected);
	            Properties.Settings.Default.Save();
        	} catch(Exception ex){
		        errorLogging.LogError(errorLogFile, ex);
		    }
        }
        
        /// <summary>
        /// Same pattern for the Trade color.
        /// </summary>
        [ControlEvent("tradeChatColor", "Change")]
        private void tradeChatColor_Change(object sender, Decal.Adapter.IndexChangeEventArgs args)
        {
        	try{
	            Properties.Settings.Default.tradeChatColor = getChatColor(tradeChatColor.Selected);
	            Properties.Settings.Default.Save();
        	} catch(Exception ex){
		        errorLogging.LogError(errorLogFile, ex);
		    }
        }
        
        /// <summary>
        /// Same pattern for the LFG color.
        /// </summary>
        [ControlEvent("lfgChatColor", "Change")]
        private void lfgChatColor_Change(object sender, Decal.Adapter.IndexChangeEventArgs args)
        {
        	try{
	            Properties.Settings.Default.lfgChatColor = getChatColor(lfgChatColor.Selected);
	            Properties.Settings.Default.Save();
        	} catch(Exception ex){
		        errorLogging.LogError(errorLogFile, ex);
		    }
        }
        
        /// <summary>
        /// Same pattern for the Roleplay color.
        /// </summary>
        [ControlEvent("rpChatColor", "Change")]
        private void rpChatColor_Change(object sender, Decal.Adapter.IndexChangeEventArgs args)
        {
        	try{
	            Properties.Settings.Default.rpChatColor = getChatColor(rpChatColor.Selected);
	            Properties.Settings.Default.Save();
        	} catch(Exception ex){
		        errorLogging.LogError(errorLogFile, ex);
		    }
        }
        
        /// <summary>
        /// Same pattern for the Allegiance color.
        /// </summary>
        [ControlEvent("allegChatColor", "Change")]
        private void allegChatColor_Change(object sender, Decal.Adapter.IndexChangeEventArgs args)
        {
        	try{
	            Properties.Settings.Default.allegChatColor = getChatColor(allegChatColor.Selected);
	            Properties.Settings.Default.Save();
        	} catch(Exception ex){
		        errorLogging.LogError(errorLogFile, ex);
		    }
        }
        #endregion
		
		///////////////////
        #region Society Tab checkBoxes
				[ControlEvent("socMain", "Change")]
            	private void socMain_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		// Core_ChatBoxMessage reads this setting again for every incoming line, so the
            		// new state applies from the next Society line on and nothing needs reloading.
            		try{
            			Properties.Settings.Default.socMain = socMain.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// Stored state decides whether Society lines are copied to window 2.
            	/// </summary>
            	[ControlEvent("socW1", "Change")]
            	private void socW1_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.socW1 = socW1.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// Stored state decides whether Society lines are copied to window 3.
            	/// </summary>
            	[ControlEvent("socW2", "Change")]
            	private void socW2_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.socW2 = socW2.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// Stored state decides whether Society lines are copied to window 4.
            	/// </summary>
            	[ControlEvent("socW3", "Change")]
            	private void socW3_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.socW3 = socW3.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// Stored state decides whether Society lines are copied to window 5.
            	/// </summary>
            	[ControlEvent("socW4", "Change")]
            	private void socW4_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.socW4 = socW4.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	#endregion
            	
		    	#region General Tab checkBoxes
				/// <summary>
				/// Stored state decides whether General lines are copied to window 1.
				/// </summary>
				[ControlEvent("genMain", "Change")]
            	private void genMain_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.genMain = genMain.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// General lines to window 2.
            	/// </summary>
            	[ControlEvent("genW1", "Change")]
            	private void genW1_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.genW1 = genW1.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// General lines to window 3.
            	/// </summary>
            	[ControlEvent("genW2", "Change")]
            	private void genW2_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.genW2 = genW2.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// General lines to window 4.
            	/// </summary>
            	[ControlEvent("genW3", "Change")]
            	private void genW3_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.genW3 = genW3.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// General lines to window 5.
            	/// </summary>
            	[ControlEvent("genW4", "Change")]
            	private void genW4_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.genW4 = genW4.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	#endregion
		    	
            	#region Trade Tab checkBoxes
				/// <summary>
				/// Stored state decides whether Trade lines are copied to window 1.
				/// </summary>
				[ControlEvent("tradeMain", "Change")]
            	private void tradeMain_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.tradeMain = tradeMain.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// Trade lines to window 2.
            	/// </summary>
            	[ControlEvent("tradeW1", "Change")]
            	private void tradeW1_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.tradeW1 = tradeW1.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// Trade lines to window 3.
            	/// </summary>
            	[ControlEvent("tradeW2", "Change")]
            	private void tradeW2_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.tradeW2 = tradeW2.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// Trade lines to window 4.
            	/// </summary>
            	[ControlEvent("tradeW3", "Change")]
            	private void tradeW3_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.tradeW3 = tradeW3.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// Trade lines to window 5.
            	/// </summary>
            	[ControlEvent("tradeW4", "Change")]
            	private void tradeW4_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.tradeW4 = tradeW4.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	#endregion
		    	
            	#region LFG Tab checkBoxes
				/// <summary>
				/// Stored state decides whether LFG lines are copied to window 1.
				/// </summary>
				[ControlEvent("lfgMain", "Change")]
            	private void lfgMain_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.lfgMain = lfgMain.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// LFG lines to window 2.
            	/// </summary>
            	[ControlEvent("lfgW1", "Change")]
            	private void lfgW1_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.lfgW1 = lfgW1.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// LFG lines to window 3.
            	/// </summary>
            	[ControlEvent("lfgW2", "Change")]
            	private void lfgW2_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.lfgW2 = lfgW2.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// LFG lines to window 4.
            	/// </summary>
            	[ControlEvent("lfgW3", "Change")]
            	private void lfgW3_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.lfgW3 = lfgW3.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// LFG lines to window 5.
            	/// </summary>
            	[ControlEvent("lfgW4", "Change")]
            	private void lfgW4_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.lfgW4 = lfgW4.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	#endregion
		    	
            	#region Roleplay Tab checkBoxes
				/// <summary>
				/// Stored state decides whether Roleplay lines are copied to window 1.
				/// </summary>
				[ControlEvent("rpMain", "Change")]
            	private void rpMain_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.rpMain = rpMain.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// Roleplay lines to window 2.
            	/// </summary>
            	[ControlEvent("rpW1", "Change")]
            	private void rpW1_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.rpW1 = rpW1.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// Roleplay lines to window 3.
            	/// </summary>
            	[ControlEvent("rpW2", "Change")]
            	private void rpW2_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.rpW2 = rpW2.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// Roleplay lines to window 4.
            	/// </summary>
            	[ControlEvent("rpW3", "Change")]
            	private void rpW3_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.rpW3 = rpW3.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// Roleplay lines to window 5.
            	/// </summary>
            	[ControlEvent("rpW4", "Change")]
            	private void rpW4_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.rpW4 = rpW4.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	#endregion
		    	
            	#region Allegiance Tab checkBoxes
				/// <summary>
				/// Stored state decides whether Allegiance lines are copied to window 1.
				/// </summary>
				[ControlEvent("allegMain", "Change")]
            	private void allegMain_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.allegMain = allegMain.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// Allegiance lines to window 2.
            	/// </summary>
            	[ControlEvent("allegW1", "Change")]
            	private void allegW1_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.allegW1 = allegW1.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// Allegiance lines to window 3.
            	/// </summary>
            	[ControlEvent("allegW2", "Change")]
            	private void allegW2_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.allegW2 = allegW2.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// Allegiance lines to window 4.
            	/// </summary>
            	[ControlEvent("allegW3", "Change")]
            	private void allegW3_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.allegW3 = allegW3.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	
            	/// <summary>
            	/// Allegiance lines to window 5.
            	/// </summary>
            	[ControlEvent("allegW4", "Change")]
            	private void allegW4_Change(object sender, Decal.Adapter.CheckBoxChangeEventArgs args){
            		try{
            			Properties.Settings.Default.allegW4 = allegW4.Checked;
            			Properties.Settings.Default.Save();
            		} catch(Exception ex){
				        errorLogging.LogError(errorLogFile, ex);
				    }
            	}
            	#endregion
    	#endregion
    	
    	#region Functions
    	/// <summary>
    	/// Turns a dropdown position into the color code that is stored and passed to AddChatText.
    	/// Position 1 gives 0, positions 2 to 8 keep their number, and 9, 10, 11 and 12 give 12,
    	/// 13, 22 and 18. The table must stay the exact inverse of getChatColorID, or a saved color
    	/// reloads into a different dropdown entry; adding a dropdown entry means adding a branch
    	/// to both.
    	/// </summary>
    	private int getChatColor(int color){
    		// Position 0 and the final else both return 32, so a negative or too-large position is
    		// saved as the same code as the first entry.
    		if(color == 0){
    			return 32;
    		} else if(color == 1)
    			return 0;
    		else if(color == 2)
    			return 2;
    		else if(color == 3)
    			return 3;
    		else if(color == 4)
    			return 4;
    		else if(color == 5)
    			return 5;
    		else if(color == 6)
    			return 6;
    		else if(color == 7)
    			return 7;
    		else if(color == 8)
    			return 8;
    		else if(color == 9)
    			return 12;
    		else if(color == 10)
    			return 13;
    		else if(color == 11)
    			return 22;
    		else if(color == 12)
    			return 18;
    		else
    			return 32;
    	}
    	
    	/// <summary>
    	/// Reverses getChatColor for loading: stored 22 selects position 11, and stored 0 selects
    	/// position 1. Any code not in the table, such as 1 or a hand-edited value, falls back to
    	/// position 0, and selecting that entry later stores 32.
    	/// </summary>
    	private int getChatColorID(int color){
    		if(color == 32){
    			return 0;
    		} else if(color == 0)
    			return 1;
    		else if(color == 2)
    			return 2;
    		else if(color == 3)
    			return 3;
    		else if(color == 4)
    			return 4;
    		else if(color == 5)
    			return 5;
    		else if(color == 6)
    			return 6;
    		else if(color == 7)
    			return 7;
    		else if(color == 8)
    			return 8;
    		else if(color == 12)
    			return 9;
    		else if(color == 13)
    			return 10;
    		else if(color == 22)
    			return 11;
    		else if(color == 18)
    			return 12;
    		else
    			return 0;
    	}
    	
    	/// <summary>
    	/// Copies every stored setting into its control and is run from LoginComplete, when the
    	/// view's controls exist. One try block covers all of them, so an exception on one control
    	/// leaves every control after it showing its default state.
    	/// </summary>
    	private void loadControlSettings(){
	    	try{
	            // Settings hold color codes, so each is turned back into a list position; stored
	            // 32 shows as position 0.
	            socChatColor.Selected = getChatColorID(Properties.Settings.Default.socChatColor);
	            socMain.Checked = Properties.Settings.Default.socMain;
	            socW1.Checked = Properties.Settings.Default.socW1;
	            socW2.Checked = Properties.Settings.Default.socW2;
	            socW3.Checked = Properties.Settings.Default.socW3;
	            socW4.Checked = Properties.Settings.Default.socW4;
	
	            genChatColor.Selected = getChatColorID(Properties.Settings.Default.genChatColor);
	            genMain.Checked = Properties.Settings.Default.genMain;
	            genW1.Checked = Properties.Settings.Default.genW1;
	            genW2.Checked = Properties.Settings.Default.genW2;
	            genW3.Checked = Properties.Settings.Default.genW3;
	            genW4.Checked = Properties.Settings.Default.genW4;
	
	            tradeChatColor.Selected = getChatColorID(Properties.Settings.Default.tradeChatColor);
	            tradeMain.Checked = Properties.Settings.Default.tradeMain;
	            tradeW1.Checked = Properties.Settings.Default.tradeW1;
	            tradeW2.Checked = Properties.Settings.Default.tradeW2;
	            tradeW3.Checked = Properties.Settings.Default.tradeW3;
	            tradeW4.Checked = Properties.Settings.Default.tradeW4;
	
	            lfgChatColor.Selected = getChatColorID(Properties.Settings.Default.lfgChatColor);
	            lfgMain.Checked = Properties.Settings.Default.lfgMain;
	            lfgW1.Checked = Properties.Settings.Default.lfgW1;
	            lfgW2.Checked = Properties.Settings.Default.lfgW2;
	            lfgW3.Checked = Properties.Settings.Default.lfgW3;
	            lfgW4.Checked = Properties.Settings.Default.lfgW4;
	
	            rpChatColor.Selected = getChatColorID(Properties.Settings.Default.rpChatColor);
	            rpMain.Checked = Properties.Settings.Default.rpMain;
	            rpW1.Checked = Properties.Settings.Default.rpW1;
	            rpW2.Checked = Properties.Settings.Default.rpW2;
	            rpW3.Checked = Properties.Settings.Default.rpW3;
	            rpW4.Checked = Properties.Settings.Default.rpW4;
	
	            allegChatColor.Selected = getChatColorID(Properties.Settings.Default.allegChatColor);
	            allegMain.Checked = Properties.Settings.Default.allegMain;
	            allegW1.Checked = Properties.Settings.Default.allegW1;
	            allegW2.Checked = Properties.Settings.Default.allegW2;
	            allegW3.Checked = Properties.Settings.Default.allegW3;
	            allegW4.Checked = Properties.Settings.Default.allegW4;
		    	
        	} catch(Exception ex){
		        errorLogging.LogError(errorLogFile, ex);
		    }
    	}
    	
    	#region Chat Functions
    	/// <summary>
    	/// Startup runs this once and destroyChatEvents removes the same two handlers. A delegate
    	/// made with new compares equal by target and method, so the later removal finds these
    	/// subscriptions.
    	/// </summary>
    	private void initChatEvents(){
	    	Core.ChatBoxMessage += new EventHandler<ChatTextInterceptEventArgs>(Core_ChatBoxMessage);
	    	Core.CommandLineText += new EventHandler<ChatParserInterceptEventArgs>(Core_CommandLineText);
    	}
    	
    	/// <summary>
    	/// Sees text the player types before the game parses it and rewrites only the short society
    	/// forms and the /ss command.
    	/// </summary>
    	private void Core_CommandLineText(object sender, Decal.Adapter.ChatParserInterceptEventArgs e)
        {
            // StartsWith is case-sensitive and the trailing space is required, so "/so" alone or
            // "/SO hi" passes through unchanged.
            if ((e.Text.StartsWith("/so ")) || (e.Text.StartsWith("/so, ")) || (e.Text.StartsWith("@so ")) || (e.Text.StartsWith("@so, ")))
            {
                // Eat keeps the typed text from reaching the game, so only the rewritten command
                // is sent.
                e.Eat = true;
                // Substring(4) drops exactly four characters: "/so hello" leaves "hello", while
                // "/so, hello" leaves " hello" with its leading space.
                string society_message = e.Text.Substring(4);
                string command = "/society " + society_message;
                // The rewritten text begins "/soc", which matches none of the four prefixes, so it
                // cannot trigger this branch again even if it passes back through this handler.
                Host.Actions.InvokeChatParser(command);
            }
            else if(e.Text.Equals("/ss") && Core.CharacterFilter.Server.Equals("Morningthaw")){
            	e.Eat = true;
            	squelchSami();
            }
        }
    	
    	/// <summary>
    	/// Account names handed one at a time to the squelch command by squelchSami, in array
    	/// order.
    	/// </summary>
    	private string[] toSquelch = {"Little-jorra", "Jorraaaaa", "Lady Jorra", "Stiltwalker Knight"};
    	
    	/// <summary>
    	/// Checks each incoming line against the channel tags in order; the first tag that matches
    	/// decides the channel and untagged lines are left alone. A matched line is always eaten
    	/// and then re-added in that channel's stored color, once for each checked window, so one
    	/// line can show up in several windows.
    	/// </summary>
    	private void Core_ChatBoxMessage(object sender, ChatTextInterceptEventArgs e)
        {
            // Tags are matched at the start of the text only and are case-sensitive, so a line
            // that merely contains "[Society]" later on is not touched.
            if (e.Text.StartsWith("[Society]")){
            	e.Eat = true;
            	// eaten only records whether some window received the copy; e.Eat is already set
            	// above.
            	Boolean eaten = false;
            	if(Properties.Settings.Default.socMain){
            		// The color argument is the stored code, not the dropdown position, so no
            		// conversion happens here.
            		WriteToChat(e.Text, Properties.Settings.Default.socChatColor, 1);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.socW1){
            		WriteToChat(e.Text, Properties.Settings.Default.socChatColor, 2);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.socW2){
            		WriteToChat(e.Text, Properties.Settings.Default.socChatColor, 3);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.socW3){
            		WriteToChat(e.Text, Properties.Settings.Default.socChatColor, 4);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.socW4){
            		WriteToChat(e.Text, Properties.Settings.Default.socChatColor, 5);
            		eaten = true;
            	}
            	// Without this fallback, a line with no checked boxes would be eaten and never
            	// shown again; window 0 keeps it visible.
            	if(eaten == false){
            		WriteToChat(e.Text, Properties.Settings.Default.socChatColor, 0);
            	}
            }
            else if (e.Text.StartsWith("[General]")){
            	// General follows the Society pattern: eat the line, copy it to each checked
            	// window, fall back to window 0.
            	e.Eat = true;
            	Boolean eaten = false;
            	if(Properties.Settings.Default.genMain){
            		WriteToChat(e.Text, Properties.Settings.Default.genChatColor, 1);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.genW1){
            		WriteToChat(e.Text, Properties.Settings.Default.genChatColor, 2);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.genW2){
            		WriteToChat(e.Text, Properties.Settings.Default.genChatColor, 3);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.genW3){
            		WriteToChat(e.Text, Properties.Settings.Default.genChatColor, 4);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.genW4){
            		WriteToChat(e.Text, Properties.Settings.Default.genChatColor, 5);
            		eaten = true;
            	}
            	if(eaten == false){
            		WriteToChat(e.Text, Properties.Settings.Default.genChatColor, 0);
            	}
            }
            else if (e.Text.StartsWith("[Trade]")){
            	// Trade lines take the same route as Society lines, using the trade settings.
            	e.Eat = true;
            	Boolean eaten = false;
            	if(Properties.Settings.Default.tradeMain){
            		WriteToChat(e.Text, Properties.Settings.Default.tradeChatColor, 1);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.tradeW1){
            		WriteToChat(e.Text, Properties.Settings.Default.tradeChatColor, 2);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.tradeW2){
            		WriteToChat(e.Text, Properties.Settings.Default.tradeChatColor, 3);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.tradeW3){
            		WriteToChat(e.Text, Properties.Settings.Default.tradeChatColor, 4);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.tradeW4){
            		WriteToChat(e.Text, Properties.Settings.Default.tradeChatColor, 5);
            		eaten = true;
            	}
            	if(eaten == false){
            		WriteToChat(e.Text, Properties.Settings.Default.tradeChatColor, 0);
            	}
            }
            else if (e.Text.StartsWith("[LFG]")){
            	// LFG lines take the same route, using the lfg settings.
            	e.Eat = true;
            	Boolean eaten = false;
            	if(Properties.Settings.Default.lfgMain){
            		WriteToChat(e.Text, Properties.Settings.Default.lfgChatColor, 1);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.lfgW1){
            		WriteToChat(e.Text, Properties.Settings.Default.lfgChatColor, 2);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.lfgW2){
            		WriteToChat(e.Text, Properties.Settings.Default.lfgChatColor, 3);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.lfgW3){
            		WriteToChat(e.Text, Properties.Settings.Default.lfgChatColor, 4);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.lfgW4){
            		WriteToChat(e.Text, Properties.Settings.Default.lfgChatColor, 5);
            		eaten = true;
            	}
            	if(eaten == false){
            		WriteToChat(e.Text, Properties.Settings.Default.lfgChatColor, 0);
            	}
            }
            else if (e.Text.StartsWith("[Roleplay]")){
            	// Roleplay lines take the same route, using the rp settings.
            	e.Eat = true;
            	Boolean eaten = false;
            	if(Properties.Settings.Default.rpMain){
            		WriteToChat(e.Text, Properties.Settings.Default.rpChatColor, 1);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.rpW1){
            		WriteToChat(e.Text, Properties.Settings.Default.rpChatColor, 2);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.rpW2){
            		WriteToChat(e.Text, Properties.Settings.Default.rpChatColor, 3);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.rpW3){
            		WriteToChat(e.Text, Properties.Settings.Default.rpChatColor, 4);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.rpW4){
            		WriteToChat(e.Text, Properties.Settings.Default.rpChatColor, 5);
            		eaten = true;
            	}
            	if(eaten == false){
            		WriteToChat(e.Text, Properties.Settings.Default.rpChatColor, 0);
            	}
            }
            else if (e.Text.StartsWith("[Allegiance]")){
            	// Allegiance lines take the same route, using the alleg settings.
            	e.Eat = true;
            	Boolean eaten = false;
            	if(Properties.Settings.Default.allegMain){
            		WriteToChat(e.Text, Properties.Settings.Default.allegChatColor, 1);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.allegW1){
            		WriteToChat(e.Text, Properties.Settings.Default.allegChatColor, 2);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.allegW2){
            		WriteToChat(e.Text, Properties.Settings.Default.allegChatColor, 3);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.allegW3){
            		WriteToChat(e.Text, Properties.Settings.Default.allegChatColor, 4);
            		eaten = true;
            	}
            	if(Properties.Settings.Default.allegW4){
            		WriteToChat(e.Text, Properties.Settings.Default.allegChatColor, 5);
            		eaten = true;
            	}
            	if(eaten == false){
            		WriteToChat(e.Text, Properties.Settings.Default.allegChatColor, 0);
            	}
            }
        }
    	
    	/// <summary>
    	/// Mirrors initChatEvents so that after Shutdown neither handler stays attached to Core.
    	/// </summary>
    	private void destroyChatEvents(){
	    	Core.ChatBoxMessage -= new EventHandler<ChatTextInterceptEventArgs>(Core_ChatBoxMessage);
	    	Core.CommandLineText -= new EventHandler<ChatParserInterceptEventArgs>(Core_CommandLineText);
    	}
    	
    	/// <summary>
    	/// Plugin notices always use color code 5 in window 1, whatever the channel settings are.
    	/// </summary>
    	private void WriteToChatPlugin(string message)
        {
        	try{
            	Host.Actions.AddChatText(message,5,1);
        	} catch (Exception ex){
		        errorLogging.LogError(errorLogFile, ex);
		    }
        }
    	
    	/// <summary>
    	/// Passes color and window through unchanged, so color is expected to be a stored color
    	/// code; a failing AddChatText is logged and the line is dropped.
    	/// </summary>
    	private void WriteToChat(string message, int color, int window)
        {
        	try{
	            Host.Actions.AddChatText(message,color,window);
        	} catch (Exception ex){
		        errorLogging.LogError(errorLogFile, ex);
		    }
        }
    	
    	/// <summary>
    	/// Writes one sample line per color code from 0 to 128 through the two-argument
    	/// AddChatText, so each code's appearance can be compared against the dropdown table.
    	/// </summary>
    	private void colortest(){
	            for (int i = 0; i<129; i++){
	            	Host.Actions.AddChatText(i+": test text",i);
	            }
    	}
    	
    	/// <summary>
    	/// Sends one "/squelch -account" command per name in toSquelch through the chat parser;
    	/// names that contain spaces are appended exactly as written.
    	/// </summary>
    	private void squelchSami(){
    		foreach(string s in toSquelch)
            	Host.Actions.InvokeChatParser("/squelch -account " + s);
    	}
    	
    	#endregion
    	
         /// <summary>
         /// Path comes from PluginBase and is joined by plain concatenation, so the file lands in
         /// that folder only when Path ends with a separator. It is worked out again on every use.
         /// </summary>
         public string errorLogFile{
        	get {return Path + "errorLog.txt";}
        }
        
        /// <summary>
        /// Subscribes the login, logoff and chat events here; the controls are filled later, at
        /// LoginComplete, and not during Startup.
        /// </summary>
        protected override void Startup()
        {
           try{
            	        	
            	initCharStats();
            	initChatEvents();
            	
        	} catch (Exception ex){
		        errorLogging.LogError(errorLogFile, ex);
		    }
        }
        /// <summary>
        /// Unsubscribes in the reverse order of Startup; a failure in either step is logged, and
        /// any step after it in this try block is skipped.
        /// </summary>
        protected override void Shutdown()
        {
           try {
            	destroyChatEvents();
            	destroyCharStats();
        	} catch (Exception ex){
		        errorLogging.LogError(errorLogFile, ex);
		    }
        }
        
        /// <summary>
        /// LoginComplete loads the controls and Logoff saves the settings; destroyCharStats removes
        /// both handlers.
        /// </summary>
        private void initCharStats(){
					Core.CharacterFilter.Logoff += new EventHandler<Decal.Adapter.Wrappers.LogoffEventArgs>(CharacterFilter_Logoff);
            		Core.CharacterFilter.LoginComplete += new EventHandler(CharacterFilter_LoginComplete);        	
        }
        
        /// <summary>
        /// Removes the two character handlers added by initCharStats, using equal delegates.
        /// </summary>
        private void destroyCharStats(){
					Core.CharacterFilter.Logoff -= new EventHandler<Decal.Adapter.Wrappers.LogoffEventArgs>(CharacterFilter_Logoff);
            		Core.CharacterFilter.LoginComplete -= new EventHandler(CharacterFilter_LoginComplete);
        }
        
		/// <summary>
		/// Prints the plugin's notices and then loads the saved settings into the view; nothing
		/// here is wrapped in try, so an exception from the notices would stop the load.
		/// </summary>
		private void CharacterFilter_LoginComplete(object sender, EventArgs e)
        {
				WriteToChatPlugin("SocietyAid by Quillfeather of Morningthaw [Loaded]");
            	// Uses the same server comparison as the /ss branch, so the hint shows only where
            	// that command is handled.
            	if(Core.CharacterFilter.Server.Equals("Morningthaw")){
            		WriteToChatPlugin("You can squelch all of Little-jorra's characters by using the /ss command.");
            		WriteToChatPlugin("If you see any other characters of hers that are not included in this plugin, please send the character name to Quillfeather.");
            	}
            	WriteToChatPlugin("Shorcut: Use /so to chat to society.");
            	loadControlSettings();
        }
	
		/// <summary>
		/// Saves once more at logoff, although each control handler has already saved its own
		/// change.
		/// </summary>
		private void CharacterFilter_Logoff(object sender, Decal.Adapter.Wrappers.LogoffEventArgs e)
        {
				Properties.Settings.Default.Save();
        }
    	#endregion
    }
}
