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
		Assert.Contains("Class: Warrior", screen);
		Assert.Equal("Warrior", control.pClass);
	}
}
