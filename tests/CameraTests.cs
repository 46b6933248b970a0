/*
 * Checks where the camera goes: the top and bottom buttons, drags, arrow keys and the money
 * collector's camera button. Drags are clamped between the dug floor and a point above the
 * surface, and the bottom button stops in stages on deep digs. Camera heights are read through
 * Steps.CamY and compared as exact values. The floors the tests expect fit 3 − 3 × depth: depth 30
 * gives −87, 200 gives −597, 2000 gives −5997 and 4000 gives −11997.
 */
using UnityEngine;
using Xunit;

public class CameraTests
{
	[Fact]
	public void TopBottomDragsAndCollectorButtonMoveTheView()
	{
		using (Play play = Play.Game(200, 1e9f, delegate
		{
			PlayerPrefs.SetInt("quest7", 1);
			// Setting quest7 and ufoshop_stufflevel4 before the game starts makes the money
			// collector's panel reachable through UFO_Sky.
			PlayerPrefs.SetFloat("ufoshop_stufflevel4", 1);
		}))
		{
			play.Tap("UI Root/Camera/btn_bottom");
			Assert.Equal(-597f, Steps.CamY());
			// At the floor of a 200 km dig, the 200km depth label is among the objects that Look
			// lists.
			Assert.Contains("\"  200km\"", play.Look());
			play.Tap("UI Root/Camera/btn_top");
			Assert.Equal(5f, Steps.CamY());

			play.Do("drag 20");
			play.Wait(1);
			float dragged = Steps.CamY();
			// A positive drag moves the camera down (a smaller y), and a negative drag moves it
			// back up.
			Assert.True(dragged < 0, "a drag up the screen scrolls down: " + dragged);
			play.Do("drag -10");
			play.Wait(1);
			Assert.True(Steps.CamY() > dragged, "a drag down the screen scrolls up");

			play.Tap("UI Root/Camera/btn_top");
			play.Tap("UFO_Sky");
			play.Tap("UI Root/Camera/panel_ufo/btns/btn_moneyCollector");
			play.Tap("UI Root/Camera/panel_ufo/panel_MoneyCollector/btn_camMove");
			// The camera button centres the view on the money collector to within 0.1, and the
			// 40km label comes into view there.
			Assert.InRange(Steps.CamY() - MoneyCollector.getInstance().transform.position.y, -0.1f, 0.1f);
			Assert.Contains("\"  40km\"", play.Look());
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void ArrowKeysScrollTheView()
	{
		using (Play play = Play.Game(30, 60000))
		{
			play.Tap("UI Root/Camera/btn_bottom");
			for (int i = 0; i < 5; i++) play.Do("key UpArrow");
			play.Wait(1);
			float up = Steps.CamY();
			// The floor at depth 30 is −87, so five UpArrow presses followed by a second's wait
			// must leave the camera above it.
			Assert.True(up > -87, "UpArrow scrolls up from the floor: " + up);
			for (int i = 0; i < 5; i++) play.Do("key DownArrow");
			Assert.True(Steps.CamY() < up, "DownArrow scrolls down: " + up + " -> " + Steps.CamY());
		}
	}

	[Fact]
	public void DragsStopAtTheDugFloorAndAboveTheSurface()
	{
		using (Play play = Play.Game(30, 60000))
		{
			play.Do("drag 5000");
			play.Wait(1);
			// A drag far past either end is clamped: −87 is the floor at depth 30, and 20 is the
			// highest point above the surface.
			Assert.Equal(-87f, Steps.CamY());
			play.Do("drag -5000");
			play.Wait(1);
			Assert.Equal(20f, Steps.CamY());
		}
	}

	/// <summary>
	/// Past 550 km the bottom button stops on the way down before it reaches the floor.
	/// </summary>
	[Theory]
	[InlineData(2000, -1503f, -5997f)]
	[InlineData(4000, -1506f, -9000f, -11997f)]
	public void BottomButtonJumpsInStagesOnDeepDigs(int depth, params float[] stops)
	{
		using (Play play = Play.Game(depth, 1e13f))
		{
			foreach (float stop in stops)
			{
				play.Tap("UI Root/Camera/btn_bottom");
				Assert.Equal(stop, Steps.CamY());
			}
			// Once the last stop is the floor, a further tap leaves the camera there.
			play.Tap("UI Root/Camera/btn_bottom");
			Assert.Equal(stops[stops.Length - 1], Steps.CamY());
		}
	}
}
