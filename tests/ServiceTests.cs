/*
 * Tests for the results page, Facebook sharing, ad scheduling, the rate dialog, the popup, store
 * links and achievements, driven through the inherited helpers (ToMenu, Boot, Load, Do, Find,
 * Count). State carries between steps in PlayerPrefs and in static fields such as
 * PlayGameServices.scores and the gameConfigs flags, so each assert depends on the steps before
 * it. Count matches logged lines by containment: "popupclick" also counts the OpenURL line that
 * holds it.
 */
using System.Collections.Generic;
using Kogarasi.WebView;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Jobs 15 to 18: the results page, the Facebook share, the ads and the achievements.</summary>
	public class ServiceTests : GameTest
	{
		/// <summary>
		/// Sets the current run and the stored best before Load so the results page sees them, then
		/// waits 1.1 seconds before any assert.
		/// </summary>
		static void Results(int crossed, int best)
		{
			PlayerPrefs.SetInt("CrosObj", crossed);
			PlayerPrefs.SetInt("BCrosObj", best);
			Load("recordPage");
			Do("wait 1.1");
		}

		/// <summary>
		/// Reads the shown GUIText of the named object.
		/// </summary>
		static string Text(string name) { return Find(name).GetComponent<GUIText>().text; }

		[Fact]
		public void ResultsShowTheRunUpdateTheBestAndSubmitIt()
		{
			ToMenu();
			PlayerPrefs.SetInt("Score", 30);
			// Crossed 12 against a best of 5: best becomes 12, coins show Score 30, 12 goes to
			// LB_1, ACH_1 unlocks (10 or more crossed), and playerFall goes to 1.
			Results(12, 5);
			Assert.Equal(new[] { "12", "30", "12" }, new[] { Text("CrosObjText"), Text("coinsText"), Text("BCrosObjText") });
			Assert.Equal(12, PlayerPrefs.GetInt("BCrosObj"));
			Assert.Equal(new List<long> { 12 }, PlayGameServices.scores[GSConfig.LB_1]);
			Assert.Contains(Engine.labels, l => l.StartsWith("30 at"));
			Assert.Equal(new[] { GSConfig.ACH_1 }, PlayGameServices.achievements);
			Assert.Equal(1, Count("flurry: LevelComplete 1"));
			Assert.Equal(1, GameEnums.playerFall);

			// Crossing 3 against a best of 12 keeps the best at 12, while playerFall still goes up
			// to 2.
			Results(3, 12);
			Assert.Equal("12", Text("BCrosObjText"));
			Assert.Equal(2, GameEnums.playerFall);
			NoScriptErrors();
		}

		[Fact]
		public void ResultButtonsClearTheRunAndDoTheirJobs()
		{
			ToMenu();
			Results(4, 4);
			// The first AchvRecord tap clears CrosObj and only signs in; achievements open on the
			// second tap.
			Do("tap AchvRecord", "wait 0.1");
			Assert.Equal(0, PlayerPrefs.GetInt("CrosObj"));
			Assert.Equal(1, Count("play games: sign in"));
			Do("tap AchvRecord", "tap lbRecord", "tap FbRecord", "wait 0.1");
			Assert.Equal(1, Count("play games: achievements"));
			Assert.Equal(1, Count("play games: leaderboard LEADERBOARD_ID_1 best 4"));
			Assert.Equal(1, Count("facebook: post"));

			// MoreRecord shows the web view and records the new and old game names.
			Do("tap MoreRecord");
			Assert.True(WebViewTest.ismoreGamesShowing);
			Assert.Equal("newgms", PlayerPrefs.GetString("newgamename"));
			Assert.Contains("tunnelracer", PlayerPrefs.GetString("oldgames"));
			// Replay stays on recordPage while the web view is up, and loads TrapGame once
			// hidWebView has closed it.
			Do("tap ReplayRecord");
			Assert.Equal("recordPage", Application.loadedLevelName);
			WebViewTest.mee.hidWebView();
			Do("tap ReplayRecord");
			Assert.Equal("TrapGame", Application.loadedLevelName);
		}

		[Fact]
		public void FacebookShareLogsInOnceThenPostsTheBest()
		{
			ToMenu();
			PlayerPrefs.SetInt("BCrosObj", 8);
			// The first post logs in, gains publish permission and posts the best of 8.
			gameConfigs.postOnFacebook();
			Do("wait 0.1");
			Assert.True(gameConfigs.isLoggedinOnFacebook);
			Assert.True(gameConfigs.haspublishpermissions);
			Assert.Equal(1, Count("facebook: post \"My best run crossed 8 obstacles!\""));
			Assert.Equal(1, Count("log: posted:"));
			// The second post reuses the login, so "log in" stays at 1.
			gameConfigs.postOnFacebook();
			Do("wait 0.1");
			Assert.Equal(1, Count("facebook: log in"));
			Assert.Equal(2, Count("log: posted:"));
		}

		[Fact]
		public void AdMobWaitsItsTimerThenChartboostTakesOverPastTheMaximum()
		{
			ToMenu();
			Assert.Equal(1, gameConfigs.adMobsCount);
			// Just after ToMenu the ad timer is too recent, so LEVELFAIL logs the low-timer
			// message and adMobsCount stays 1.
			gameConfigs.mee.runActions(LoadXML.LEVELFAIL_page, 1);
			Assert.Equal(1, Count("ad display timeer is low"));
			Assert.Equal(1, gameConfigs.adMobsCount);

			// The call at the maximum still shows AdMob; the next one is Chartboost's.
			gameConfigs.adshowenAt = -120;
			gameConfigs.adMobsCount = LoadXML.AdmobMaxReq;
			gameConfigs.mee.runActions(LoadXML.LEVELFAIL_page, 1);
			Assert.Equal(0, Count("chartboost: interstitial shown"));
			Assert.Equal(2, Count("show ad from game configs"));
			gameConfigs.adshowenAt = -120;
			gameConfigs.mee.runActions(LoadXML.LEVELFAIL_page, 1);
			Assert.Equal(1, Count("chartboost: interstitial shown"));
			// The Chartboost branch leaves adshowenAt unchanged and adds no "show ad from game
			// configs" line.
			Assert.Equal(-120, gameConfigs.adshowenAt);
			Assert.Equal(2, Count("show ad from game configs"));
		}

		[Fact]
		public void ChartboostActionWaitsForTwoMenuShowsAndNoAdsStopsEveryAd()
		{
			ToMenu();
			gameConfigs.adshowenAt = -120;
			// Two menu shows give no Chartboost ad; three give one.
			MenuPage.showedtimes = 2;
			gameConfigs.mee.runActions(LoadXML.MENU_page, 1);
			Assert.Equal(0, Count("chartboost: interstitial shown"));
			MenuPage.showedtimes = 3;
			gameConfigs.mee.runActions(LoadXML.MENU_page, 1);
			Assert.Equal(1, Count("chartboost: interstitial shown"));

			// With NoAdsDone set, even a passed timer shows no ad of either kind.
			PlayerPrefs.SetString(GameEnums.NoAdsDone, "true");
			gameConfigs.adshowenAt = -120;
			gameConfigs.mee.runActions(LoadXML.MENU_page, 1);
			Assert.Equal(1, Count("chartboost: interstitial shown"));
			Assert.Equal(2, Count("show ad from game configs"));
		}

		[Fact]
		public void RateDialogAnswersAndPromoAndTheNonMobileBranch()
		{
			ToMenu();
			// LEVELCOMPLETE opens the rate dialog; escape sets backClicked and both "rate" and
			// "remind" clear it.
			gameConfigs.mee.runActions(LoadXML.LEVELCOMPLETE_page, 1);
			Assert.Equal(1, Count("rate me: dialog"));
			Do("key escape");
			Assert.True(gameConfigs.backClicked);
			Do("rate");
			Assert.False(gameConfigs.backClicked);
			gameConfigs.mee.runActions(LoadXML.LEVELCOMPLETE_page, 1);
			Do("key escape", "remind");
			Assert.False(gameConfigs.backClicked);

			gameConfigs.mee.runActions(LoadXML.INGAME_page, 1);
			Assert.NotNull(Find("PromoSet(Clone)"));

			// ForMobile is put back before the asserts so a failing assert cannot leave the
			// non-mobile branch on; that branch logs its message and sends no LevelFail event.
			LoadXML.ForMobile = false;
			gameConfigs.mee.runActions(LoadXML.LEVELFAIL_page, 1);
			LoadXML.ForMobile = true;
			Assert.Equal(1, Count("You Don't Have Mobile"));
			Assert.Equal(0, Count("flurry: LevelFail"));
		}

		[Fact]
		public void PopupShowsOnLevelPagesOpensItsPageAndHidesOnTheMenu()
		{
			ToMenu();
			// On the menu the tap opens nothing; after LEVELCOMPLETE it opens the popup page, and
			// after loadingScene it adds no further open.
			Do("tap 360 160");
			Assert.Equal(0, Count("popupclick"));
			gameConfigs.mee.runActions(LoadXML.LEVELCOMPLETE_page, 1);
			Do("tap 360 160");
			Assert.Equal(1, Count("OpenURL: https://cdn.example/htmlfiles/popupclick.html"));
			Load("loadingScene");
			Do("tap 360 160");
			Assert.Equal(1, Count("popupclick"));
		}

		[Fact]
		public void ADismissedInterstitialAsksForTheNextAfterFortySeconds()
		{
			ToMenu();
			// ToMenu shows one interstitial, and the next request comes between 39.5 and 40.5
			// seconds later.
			Assert.Equal(1, Count("admob: interstitial shown"));
			Do("wait 39.5");
			Assert.Equal(1, Count("admob: request interstitial"));
			Do("wait 1");
			Assert.Equal(2, Count("admob: request interstitial"));
		}

		[Fact]
		public void StorePagesOpenOnceUntilTheGuardsAreReset()
		{
			// Repeated rateUs and buyPro calls each open the market page once, giving 2; promoUs
			// opens its link once.
			gameConfigs.rateUs();
			gameConfigs.rateUs();
			gameConfigs.buyPro();
			gameConfigs.buyPro();
			Assert.Equal(2, Count("OpenURL: market://details?id=com.daldalor.asphaltneon"));
			gameConfigs.promoUs();
			gameConfigs.promoUs();
			Assert.Equal(1, Count("OpenURL: " + LoadXML.imgLinkTo));
			// After resetAll, rateUs opens a third market page, but promoUs still stays at one
			// open.
			gameConfigs.resetAll();
			gameConfigs.rateUs();
			gameConfigs.promoUs();
			Assert.Equal(3, Count("OpenURL: market://"));
			Assert.Equal(1, Count("OpenURL: " + LoadXML.imgLinkTo));
		}

		[Fact]
		public void AchievementsUnlockAtEachTenCrossed()
		{
			Boot();
			// For i = 3: 29 crossed leaves 2 achievements and 30 makes 3.
			for (int i = 1; i <= 5; i++)
			{
				PlayerPrefs.SetInt("CrosObj", 10 * i - 1);
				GSConfig.checkAchievments();
				Assert.Equal(i - 1, PlayGameServices.achievements.Count);
				PlayerPrefs.SetInt("CrosObj", 10 * i);
				GSConfig.checkAchievments();
				Assert.Equal(i, PlayGameServices.achievements.Count);
			}
			Assert.Equal(new[] { GSConfig.ACH_1, GSConfig.ACH_2, GSConfig.ACH_3, GSConfig.ACH_4, GSConfig.ACH_5 }, PlayGameServices.achievements);
		}
	}
}
