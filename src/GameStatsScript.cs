/*
 * Holds match counters for both sides as statics that every script can read. resetStatsData sets
 * all eight of them back to zero.
 */
using UnityEngine;

public class GameStatsScript  {
	public static int ownTeamGoals=0;
	public static int otherTeamGoals;
	public static int ownTeamAttacks;
	public static int otherTeamAttacks;
	public static int ownTeamCorner;
	public static int otherTeamCorner;
	public static int ownTeamPasses;
	public static int otherTeamPasses;




	public static void resetStatsData(){
		ownTeamGoals=0;
		otherTeamGoals=0;
		ownTeamAttacks=0;
		otherTeamAttacks=0;
		ownTeamCorner=0;
		otherTeamCorner=0;
		ownTeamPasses=0;
		otherTeamPasses=0;

	}
}
