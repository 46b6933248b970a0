using UnityEngine;
using Xunit;

public class EarthTests
{
	/// <summary>
	/// The layer's hit points as loaded at a depth, one depth from each band of Earth's table.
	/// </summary>
	[Theory]
	[InlineData(10, 416.0)]
	[InlineData(55, 1975059.0)]
	[InlineData(70, 1521488.75)]
	[InlineData(100, 95372912.0)]
	[InlineData(495, 6.6e12)]
	[InlineData(1000, 3e13)]
	[InlineData(4000, 3.4e14)]
	[InlineData(5500, 3e14)]
	[InlineData(8000, 3.4e14)]
	[InlineData(12100, 7.4e13)]
	[InlineData(16001, 3.101e15)]
	public void LayerHitPointsFollowTheDepthBand(int depth, double maxHp)
	{
		using (Play play = Play.Game(depth, 1e30f))
		{
			Assert.Equal(depth, Steps.Depth());
			Assert.InRange(1 / Earth.getInstance().getDivMaxHp() / maxHp, 0.9999, 1.0001);
		}
	}
}
