using UnityEngine;
using Xunit;

public class JobTests : Play
{
	[Fact]
	public void PickingAClassAndStartingOpensTheNextScene()
	{
		Open("title");
		Assert.DoesNotContain("Start", screen);
		Click("<warriorImage>");
		Assert.Contains("WARRIOR", screen);
		Click("Start");
		Assert.Contains("Select a Difficulty", screen);
		Assert.Equal("Warrior", control.pClass);
	}
}
