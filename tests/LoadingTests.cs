/*
 * Checks the loading screens against the engine's asynchronous load, whose progress rises 0.3 a
 * frame up to 0.9, and the menu-ad loader with and without an ad image. MenuAdLoader builds an
 * ImageLoader with its bar and status text and runs one frame.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoadingTests : GameTest
{
	[Fact]
	public void LoadingScreensFollowTheLoadAndTheOverlayHidesAfterwards()
	{
		OpenMainMenu();
		UpgradePage_BikeMaster.instance.GotoLvlFromWC();
		// Two frames after the call the load has made its first 0.3 step; one more frame gives 60
		// %.
		Host.Frame();
		Host.Frame();
		Assert.Equal("loading...30 %", TextOf("LoadingText"));
		Assert.Equal(0.3f, Obj("LoadingBar").GetComponent<Image>().fillAmount, 3);
		Host.Frame();
		Assert.Equal("loading...60 %", TextOf("LoadingText"));

		RunUntilScene("loadingpage");
		Assert.Null(Obj("LoadingImage"));
		// The loading page starts its own load, so its bar begins again at 30 %.
		Host.Frame();
		var bar = Obj("NewLoading").GetComponent<NewLoading>();
		Assert.Equal("loading...30 %", bar.progressTxt.text);
		Assert.Equal(0.3f, bar.LoadingBar.fillAmount, 3);
		RunUntilScene("InGameNew");
	}

	static ImageLoader MenuAdLoader()
	{
		ImageLoader loader = null;
		Build(() =>
		{
			loader = Scenes.Add<ImageLoader>("ImageLoader");
			loader.menuLevelName = "MainMenu";
			loader.ProgressBar = Scenes.Make("ProgressBar", loader.gameObject);
			loader.ProgressStatus = Scenes.Add<TextMesh>("ProgressStatus", loader.gameObject);
		});
		Host.Frame();
		return loader;
	}

	[Fact]
	public void AMenuAdImageShowsFullScreenAndClosingLoadsTheMenu()
	{
		string image = Path.Combine(Path.GetTempPath(), "menu-ad-" + System.Guid.NewGuid() + ".png");
		File.WriteAllBytes(image, new Texture2D(640, 360).EncodeToPNG());
		var loader = MenuAdLoader();
		loader.loadImageForMenuAd("1", "file://" + image);
		Host.Frame();
		Host.Frame();
		Assert.Equal("Loading 25%", loader.ProgressStatus.text);
		Assert.Equal(0.25f, loader.ProgressBar.transform.localScale.x, 3);
		Host.Run(0.1f);
		File.Delete(image);
		var ad = Obj("New Game Object").GetComponent<GUITexture>();
		// The ad covers the full 1920 by 1080 inset while keeping the image's own width.
		Assert.Equal(new Rect(0, 0, 1920, 1080), ad.pixelInset);
		Assert.Equal(640, ad.texture.width);

		// A tap at (1800, 1030) closes the ad, and by then the menu load has begun.
		Host.Tap(1800, 1080 - 50);
		Assert.Null(Obj("New Game Object"));
		Assert.True(loader.AsyncOperationObj.progress > 0);
		RunUntilScene("MainMenu");
	}

	[Fact]
	public void WithoutAMenuAdTheMenuLoadsAfterTheWait()
	{
		var loader = MenuAdLoader();
		// With flag "0" no load has started after 0.95 s; one frame after it appears, the status
		// reads 34%.
		loader.loadImageForMenuAd("0", null);
		Host.Run(0.95f);
		Assert.Null(loader.AsyncOperationObj);
		for (int i = 0; i < 60 && loader.AsyncOperationObj == null; i++) Host.Frame();
		Host.Frame();
		Assert.Equal("Loading 34%", loader.ProgressStatus.text);
		RunUntilScene("MainMenu");
	}
}
