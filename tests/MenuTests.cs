using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void ReturningPlayerSeesSavedDepthAndGoesStraightToTheGame()
	{
		using (Play play = new Play(Play.Returning(12)))
		{
			Assert.Equal("시작 (12Km)", play.Text("UI Root/Camera/btn_start"));
			play.StartReturning();
			Assert.Equal("12 Km", play.Text("UI Root/Camera/label_depth"));
			Assert.Empty(Engine.Errors);
		}
	}
}
