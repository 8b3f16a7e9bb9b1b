/*
 * Plain container pairing a win score with a lose score.
 */
using UnityEngine;

public class Scores
{
    public int WinScore;

    public int LoseScore;

}
