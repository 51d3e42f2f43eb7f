/*
 * Static price tables, each indexed by item position within its category. Most tables start with 0
 * at index 0, but tattoosPrice and unlockEnemyPrice do not, and unlockEnemyPrice ends with 0
 * instead.
 */
using UnityEngine;

public class itemsPriceMenu {

	public  static int [] glovePrice = new int [] {0,60,70,100,100,100};
	public  static int [] beardPrice = new int [] {0,70,80,100,100,100};
	public  static int [] moustachePrice = new int [] {0,60,60,100,100,100};
	public  static int [] shortsPrice = new int [] {0,80,80,100,100,100};
	public  static int [] tattoosPrice = new int [] {70,70,70,100,100,200};
	public  static int [] skinPrice = new int [] {0,150,200};
	public  static int [] hairPrice = new int [] {0,70,80,100,120,120};
	/// <summary>
	/// Eleven ascending values, running from 0 at index 0 up to 250 at index 10.
	/// </summary>
	public  static int [] playerGymUpgradeLevel = {0,15,30,45,70,100,120,150,200,210,250};
	public  static int [] shoesPrice = new int [] {0,80,80,100,100,100};

	public static int [] unlockEnemyPrice= new int [] {70,70,60,60,60,50,50,50,0};



}
