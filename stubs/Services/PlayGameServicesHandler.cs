// Stand-in for the sign-in and leaderboard service (not in these sources): signing in sets a flag
// and a score push is printed.
using System;
using UnityEngine;

public enum SignInEvent { None }

public class PlayGameServicesHandler : MonoBehaviour
{
	public static PlayGameServicesHandler Instance;
	bool signedIn;

	void Awake()
	{
		Instance = this;
	}

	public bool IsSignedIn()
	{
		return signedIn;
	}

	public void AuthenticateOrLogin(SignInEvent signInEvent)
	{
		signedIn = true;
		print("Sign-in: signed in");
	}

	public void PushScoreToLeaderBoard(long score, Action<bool> callback)
	{
		print("Sign-in: score " + score + " sent to the leaderboard");
	}
}
