// Tests of the save data that every job rests on.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class PlayerValuesTests
{
	public PlayerValuesTests ()
	{
		PlayerPrefs.DeleteAll ();
	}

	[Fact]
	public void storedValueReadsBackAndHidesItsKey ()
	{
		// Every letter, digit and separator must survive the round trip, and no prefs key may be
		// the plain name.
		string every = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789,|_{}-.";
		PlayerValues.setValue ("CAR_" + every, every);
		Assert.Equal (every, PlayerValues.getValue ("CAR_" + every));
		Assert.False (PlayerPrefs.HasKey ("CAR_" + every));
	}

	[Fact]
	public void spendAndEarnMoveTheBalanceBelowZeroToo ()
	{
		// No floor: spending past the balance goes negative.
		PlayerValues.setValue ("PLAYERMONEY", "100");
		PlayerValues.spendMoney (300);
		Assert.Equal (-200, PlayerValues.playerMoney ());
		PlayerValues.earnMoney (50);
		Assert.Equal (-150, PlayerValues.playerMoney ());
	}

	[Fact]
	public void carNeverSetUpThrows ()
	{
		// With no save set up, the read must throw FormatException rather than give 0.
		Assert.Throws<FormatException> (() => PlayerValues.elementInDataSet ("R34", "ENGINE"));
	}
}
