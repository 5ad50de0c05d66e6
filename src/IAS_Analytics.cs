using UnityEngine;
using System;

public class IAS_Analytics
{
	private string SWH;
	private string DID;
	private string PID;
	private string BID;
	private string AVR;
	
	private string SLA;

	// **************
	// **  Public  **
	// **************
	
	public IAS_Analytics()
	{
		SWH = Screen.width + @"x" + Screen.height;
		
		DID = WWW.EscapeURL(SystemInfo.deviceUniqueIdentifier);
		
		PID = WWW.EscapeURL("UA-00000000-0");
		BID = WWW.EscapeURL(IAS_Manager.Instance.BundleID);
		AVR = WWW.EscapeURL(IAS_Manager.Instance.AppVersion);
		
		SLA = Application.systemLanguage.ToString().ToLower();
	}
	
	public void LogEvent(string C, string A, string L = null, int V = 0)
	{
		C = WWW.EscapeURL(C);
		A = WWW.EscapeURL(A);
		L = WWW.EscapeURL(L);
		
		string DataRequry = string.Empty;
		
		DataRequry += "http://www.google-analytics.com/collect?v=1";
		
		DataRequry +="&ul=" + SLA;
		
		DataRequry +="&t=event";
		DataRequry +="&sr=" + SWH;
		DataRequry +="&an=" + BID;
		DataRequry +="&tid=" + PID;
		DataRequry +="&aid=" + BID;
		DataRequry +="&cid=" + DID;
		DataRequry +="&_u=.sB";
		DataRequry +="&av=" + AVR;
		DataRequry +="&_v=ma1b3";
		DataRequry +="&ec=" + C;
		DataRequry +="&ea=" + A;
		DataRequry +="&ev=" + V;
		DataRequry +="&el=" + L;
		DataRequry +="&qt=2500";
		DataRequry +="&z=185";


		IAS_Manager.Instance.ProcessRequest(DataRequry);
	}
	
	public void LogError(string D, bool F = false)
	{
		D = WWW.EscapeURL(D);
		
		string DataRequry = string.Empty;
		
		DataRequry += "http://www.google-analytics.com/collect?v=1";

		DataRequry +="&ul=" + SLA;
		
		DataRequry +="&t=exception";
		DataRequry +="&sr=" + SWH;
		DataRequry +="&an=" + BID;
		DataRequry +="&tid=" + PID;
		DataRequry +="&aid=" + BID;
		DataRequry +="&cid=" + DID;
		DataRequry +="&_u=.sB";
		DataRequry +="&av=" + AVR;
		DataRequry +="&_v=ma1b3";
		DataRequry +="&exd=" + D;
		DataRequry +="&exf=" + (F ? 1 : 0);
		DataRequry +="&qt=2500";
		DataRequry +="&z=185";

		IAS_Manager.Instance.ProcessRequest(DataRequry);
	}
}
