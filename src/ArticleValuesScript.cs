/*
 * Holds an article's evaluations in parallel per-slot arrays: the correct evaluation, the player's
 * chosen one, and a weight. get_money turns the matches into a money score.
 */
using UnityEngine;

public class ArticleValuesScript : MonoBehaviour
{
	public enum evaluation {POSITIVE, NEUTRAL, NEGATIVE, NO_INFORMATION};
	public enum importance{CRITICAL = 3, IMPORTANT = 2, NEWS = 1, NON_IMPORTANT = 0};
	
	public evaluation[] correct = new evaluation[5] {evaluation.NEUTRAL, evaluation.NEUTRAL, evaluation.NEUTRAL, evaluation.NEUTRAL, evaluation.NEUTRAL};
    public evaluation[] values = new evaluation[5] { evaluation.NEUTRAL, evaluation.NEUTRAL, evaluation.NEUTRAL, evaluation.NEUTRAL, evaluation.NEUTRAL };
    public GameObject[] text;
    public importance[] weight = new importance[5] {importance.CRITICAL, importance.CRITICAL, importance.CRITICAL, importance.CRITICAL, importance.CRITICAL};
    
	public GameObject[] alt1;
    public GameObject[] alt2;
    public GameObject[] alt3;
    public GameObject[] alt4;
    public GameObject[] alt5;
	
	/// <summary>
	/// Starts at 5, adds a slot's weight for each match and subtracts it for each mismatch. With
	/// five CRITICAL slots and two wrong: 5 + 9 - 6 = 8. correct and weight must be at least as
	/// long as values.
	/// </summary>
	public int get_money()
	{
		int money = 5;
		for (int i = 0; i < values.Length; i++)
		{
			if(values[i] != correct[i])
			{
				money -= (int)weight[i];
			} else
			{
				money += (int)weight[i];
			}
		}
		return money;
	} 
}
