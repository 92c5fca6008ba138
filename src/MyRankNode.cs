/// <summary>
/// Holds one ranking row's integer values and name, which the scroll list passes to an item's
/// SetInfo.
/// </summary>
public class MyRankNode {

	//랭킹값
	public int m_MyRanking;	
	//스코어값
	public int m_MyScore;
	//거리값
	public int m_MyDistance;
	//별명
	public string m_MyName;
	//나우동물
	public int m_MyIam;
	//별명커스텀사진인덱스
	public int m_MyPicInx;
	//오늘접속여부
	public int m_MyCloverState;	
	
	public MyRankNode()
	{
		m_MyRanking = 0;
		
		m_MyScore = 0;
		m_MyDistance = 0;
		
		m_MyName = string.Empty;
		
		m_MyIam = 0;
		
		m_MyPicInx = 0;
		
		m_MyCloverState = 0;
	}
}
