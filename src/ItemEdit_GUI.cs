using UnityEngine;

/// <summary>
/// One row of the older ranking list (MyScrollAddNode_GUI): keeps the entry SetInfo hands it, as
/// MyRankNode holds it, and shows rank, name, score and distance on its labels.
/// </summary>
public class ItemEdit_GUI : MonoBehaviour {

	public UILabel RankLabel;
	public UILabel NameLabel;
	public UILabel ScoreLabel;
	public UILabel DistanceLabel;

	public int m_MyIam;
	public int m_MyRanking;
	public int m_MyScore;
	public int m_MyDistance;
	public string m_MyName;
	public int m_MyPicInx;
	public int m_MyCloverState;

	public void SetInfo(int _iam, int _ranking, int _score, int _distance, string _name, int _picInx, int _cloverState)
	{
		m_MyIam = _iam;
		m_MyRanking = _ranking;
		m_MyScore = _score;
		m_MyDistance = _distance;
		m_MyName = _name;
		m_MyPicInx = _picInx;
		m_MyCloverState = _cloverState;

		if (RankLabel != null) RankLabel.text = _ranking.ToString();
		if (NameLabel != null) NameLabel.text = _name;
		if (ScoreLabel != null) ScoreLabel.text = _score.ToString();
		if (DistanceLabel != null) DistanceLabel.text = _distance + "m";
	}
}
