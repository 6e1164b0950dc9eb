/*
 * Holds one ranking row: user id, name, score and list position. Each constructor sets only the
 * fields it is given, so unset strings stay null and unset numbers stay 0. For example,
 * RankingEntry(name, 500) leaves userId null and position 0.
 */
using UnityEngine;

public class RankingEntry : Object 
{
	// Attributes 
	//------------------------------------------------------------------------------------

	public string userId;
	public string userName;
	public int score;
	public int position;
		
	// Constructor
	//------------------------------------------------------------------------------------

	public RankingEntry(string aUserId, string aUserName, int aScore, int aPosition)
	{
		this.userId = aUserId;
		this.userName = aUserName;
		this.score = aScore;
		this.position = aPosition;
	}	
	
	public RankingEntry(string aUserId, string aUserName, int aScore)
	{
		this.userId = aUserId;
		this.userName = aUserName;
		this.score = aScore;
	}

	public RankingEntry(string aUserName, int aScore, int aPosition)
	{
		this.userName = aUserName;
		this.score = aScore;
		this.position = aPosition;
	}	

	public RankingEntry(string aUserName, int aScore)
	{
		this.userName = aUserName;
		this.score = aScore;
	}
	
	public RankingEntry(string aUserName)
	{
		this.userName = aUserName;
	}
	
	void Start()
	{
		
	}
	
	void Update()
	{
		
	}
}
