/*
 * Tests the ad manager with banners built by Program. Each test resets Time.time and builds a
 * manager that is awake but has not loaded. Images load only when the test sends Start to the
 * manager, and a banner reads them on Start or Update.
 */
using UnityEngine;
using Xunit;

public class IASTests
{
	private IAS_Manager Manager;

	public IASTests()
	{
		Time.time = 0;
		Manager = Program.Ads();
	}

	private static string Shown(IAS_Handler Banner)
	{
		Texture Shown = Banner.GetComponent<UITexture>().mainTexture;
		return Shown == null ? null : Shown.name;
	}

	[Fact]
	public void BannersShowTheirAdOnceReadyAndAgainAfterAReload()
	{
		// Banner 1 should show the second main image, and backscreen banner 0 the only backscreen
		// image.
		IAS_Handler Main = Program.Banner(1, false);
		IAS_Handler Backscreen = Program.Banner(0, true);
		Main.gameObject.SendMessage("Start");
		// Nothing is loaded yet, so the test expects no texture.
		Assert.Null(Shown(Main));

		Manager.gameObject.SendMessage("Start");
		Time.time = 1;
		Main.gameObject.SendMessage("Update");
		Backscreen.gameObject.SendMessage("Start");
		Assert.Equal("main_ad_2.png", Shown(Main));
		Assert.Equal("backscreen_ad_1.png", Shown(Backscreen));

		Time.time = 2;
		// The images are swapped and reloaded at a later time. Update is then expected to show the
		// new image at index 1, main_ad_1.
		Manager.MainImageURLs = new[] { Manager.MainImageURLs[1], Manager.MainImageURLs[0] };
		Manager.gameObject.SendMessage("Start");
		Main.gameObject.SendMessage("Update");
		Assert.Equal("main_ad_1.png", Shown(Main));
	}

	[Fact]
	public void TapLogsTheClickAndOpensTheLink()
	{
		// A tap before the ads have loaded is expected to print nothing.
		Assert.Equal("", TestOutput.Of(() => Program.Banner(0, false).gameObject.SendMessage("OnClick")));

		Manager.gameObject.SendMessage("Start");
		string Printed = TestOutput.Of(() => Program.Banner(0, false).gameObject.SendMessage("OnClick"));
		Assert.Contains("&t=event&", Printed);
		// ev carries the banner id, and ea carries the bundle id with the ad kind.
		Assert.Contains("&ec=IAS+Clicks&ea=com.example.game+(main)&ev=0&el=com.example.other&", Printed);
		Assert.Contains("OpenURL: amzn://apps/android?p=com.example.other", Printed);

		// With an empty link, the tap should still log a hit but open nothing.
		Manager.BackscreenAdURLs = new[] { "" };
		Printed = TestOutput.Of(() => Program.Banner(0, true).gameObject.SendMessage("OnClick"));
		Assert.Contains("&ea=com.example.game+(backscreen)&", Printed);
		Assert.DoesNotContain("OpenURL", Printed);
	}

	[Fact]
	public void LogErrorSendsAnExceptionHit()
	{
		string Printed = TestOutput.Of(() => Manager.IAS_Log.LogError("Ad image missing", true));
		Assert.Contains("WWW: http://www.google-analytics.com/collect?v=1&ul=english&t=exception&", Printed);
		Assert.Contains("&an=com.example.game&", Printed);
		Assert.Contains("&av=1.0&", Printed);
		Assert.Contains("&cid=" + SystemInfo.deviceUniqueIdentifier + "&", Printed);
		Assert.Contains("&exd=Ad+image+missing&exf=1&", Printed);
	}
}
