/*
 * Builds Google Analytics collect URLs for events and exceptions and passes them to
 * IAS_Manager.ProcessRequest to send. Screen, device, app and language values are computed once in
 * the constructor, so IAS_Manager.Instance must already exist when an instance is created. Each
 * log call URL-escapes its own arguments and appends them after the shared parameters.
 */
using UnityEngine;
using System;

public class IAS_Analytics
{
	private string ScreenResolution;
	private string DeviceID;
	private string PropertyID;
	private string BundleID;
	private string AppVersion;
	
	private string Language;

	// **************
	// **  Public  **
	// **************
	
	public IAS_Analytics()
	{
		ScreenResolution = Screen.width + @"x" + Screen.height;
		
		// Escaped once here because it is reused as the cid value in every request.
		DeviceID = WWW.EscapeURL(SystemInfo.deviceUniqueIdentifier);
		
		PropertyID = WWW.EscapeURL("UA-00000000-0");
		BundleID = WWW.EscapeURL(IAS_Manager.Instance.BundleID);
		AppVersion = WWW.EscapeURL(IAS_Manager.Instance.AppVersion);
		
		Language = Application.systemLanguage.ToString().ToLower();
	}
	
	/// <summary>
	/// Category, action and label are escaped per call; Value is always sent as ev, even when it is
	/// 0.
	/// </summary>
	public void LogEvent(string Category, string Action, string Label = null, int Value = 0)
	{
		Category = WWW.EscapeURL(Category);
		Action = WWW.EscapeURL(Action);
		Label = WWW.EscapeURL(Label);
		
		string DataRequry = string.Empty;
		
		DataRequry += "http://www.google-analytics.com/collect?v=1";
		
		DataRequry +="&ul=" + Language;
		
		// t=event marks this hit as an event; LogError sends t=exception with exd and exf instead.
		DataRequry +="&t=event";
		DataRequry +="&sr=" + ScreenResolution;
		DataRequry +="&an=" + BundleID;
		DataRequry +="&tid=" + PropertyID;
		DataRequry +="&aid=" + BundleID;
		DataRequry +="&cid=" + DeviceID;
		DataRequry +="&_u=.sB";
		DataRequry +="&av=" + AppVersion;
		DataRequry +="&_v=ma1b3";
		DataRequry +="&ec=" + Category;
		DataRequry +="&ea=" + Action;
		DataRequry +="&ev=" + Value;
		DataRequry +="&el=" + Label;
		DataRequry +="&qt=2500";
		DataRequry +="&z=185";


		IAS_Manager.Instance.ProcessRequest(DataRequry);
	}
	
	public void LogError(string Description, bool Fatal = false)
	{
		Description = WWW.EscapeURL(Description);
		
		string DataRequry = string.Empty;
		
		DataRequry += "http://www.google-analytics.com/collect?v=1";

		DataRequry +="&ul=" + Language;
		
		DataRequry +="&t=exception";
		DataRequry +="&sr=" + ScreenResolution;
		DataRequry +="&an=" + BundleID;
		DataRequry +="&tid=" + PropertyID;
		DataRequry +="&aid=" + BundleID;
		DataRequry +="&cid=" + DeviceID;
		DataRequry +="&_u=.sB";
		DataRequry +="&av=" + AppVersion;
		DataRequry +="&_v=ma1b3";
		DataRequry +="&exd=" + Description;
		// Fatal is sent as exf=1, otherwise as 0.
		DataRequry +="&exf=" + (Fatal ? 1 : 0);
		DataRequry +="&qt=2500";
		DataRequry +="&z=185";

		IAS_Manager.Instance.ProcessRequest(DataRequry);
	}
}
