/*
 * Places collectible items on map cells. Special skill items go at jump height over a cell or over
 * its single obstacle. Rows of POINT items are laid either flat or in a sine-shaped arch.
 * Placement depends on the cell's direction, its broken-floor type and its obstacle, and a cell
 * with two or more obstacles gets nothing. Every item comes from MapResManager and is registered
 * on a MapCell through AddItemObject. Shared static values set the spacing, heights and lane
 * offsets.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemGenerator : MonoBehaviour {

    /// <summary>
    /// Target spacing between point items. The real spacing is stretched so that a whole number of
    /// items spans the cell.
    /// </summary>
    public static float fIntervalDist = 1f;
    /// <summary>
    /// Candidate row lengths. GeneratePointItem(MapCell) picks one at random and clamps it to what
    /// fits in the cell.
    /// </summary>
    protected static int[] m_itemCountSelect = { 10, 20 };
    /// <summary>
    /// Height added above the cell's Y_Height for special items and for the top of an arch.
    /// </summary>
    protected static float jump_height = 2.7f;
    /// <summary>
    /// Multiplied with RunningSpeed / 30 to form fRunningSpeed in both GeneratePointItem overloads.
    /// </summary>
    protected static float jump_second = 0.8666667f;
    /// <summary>
    /// Lane offset size. It is applied once inside getHoriVector and again by the callers, so a
    /// side lane ends up 0.9 × 0.9 = 0.81 units off centre.
    /// </summary>
    protected static float m_half_width = 0.9f;
    /// <summary>
    /// Scratch list shared by every call of GenerateSpecialItem(MapCell). It is cleared before
    /// being refilled, so its contents only describe the current call.
    /// </summary>
    protected static List<enITEM_TYPE> possible_special_item = new List<enITEM_TYPE>();

    /// <summary>
    /// Places one special item, chosen among the skills the selected character has unlocked. The
    /// chance of placing grows with how many skills are unlocked.
    /// </summary>
    public static void GenerateSpecialItem(MapCell _mc)
    {
        // 특별 아이템 Link 해제. 
        ObstacleDB[] ObsList = _mc.GetObs();
        // A null ObsList is treated as zero obstacles, so the rest of the method only needs to
        // test obs_count.
        int obs_count = 0;
        if (ObsList != null)
            obs_count = ObsList.Length;

        // 장애물 두개 있으면 안한다.
        if (obs_count > 1)
            return;

        // The list is cleared before the character check, so an early return leaves it empty
        // rather than holding an earlier cell's choices.
        possible_special_item.Clear();

        // Without an entry for the selected character there are no skill levels, so nothing is
        // placed.
        if (!GlobalData._GData.CharList.ContainsKey(GlobalData._GData.MyInfo.SelectCharID))
            return;

        // Each skill above level zero makes its item eligible. StrikeLevel is not checked, so at
        // most four types can qualify.
        if (GlobalData._GData.CharList[GlobalData._GData.MyInfo.SelectCharID].SprinterLevel > 0)
            possible_special_item.Add(enITEM_TYPE.SUPERMAN);
        if (GlobalData._GData.CharList[GlobalData._GData.MyInfo.SelectCharID].TaichiLevel > 0)
            possible_special_item.Add(enITEM_TYPE.MAGNETIC);
        if (GlobalData._GData.CharList[GlobalData._GData.MyInfo.SelectCharID].GinsengLevel > 0)
            possible_special_item.Add(enITEM_TYPE.SANSAM);
        if (GlobalData._GData.CharList[GlobalData._GData.MyInfo.SelectCharID].TaoistLevel > 0)
            possible_special_item.Add(enITEM_TYPE.INVISIBLE);

        if (possible_special_item.Count == 0)
            return;
        
        // 0..99 mod 5 gives 0..4 with equal odds, so an item appears with probability Count/5. For
        // example, with two unlocked skills the roll passes on 0 or 1, a 40% chance.
        int percent = Random.RandomRange(0, 100) % 5;

        if (percent >= possible_special_item.Count)
            return;

        // 만약 장애물이 있다면, 1/3 확률로 장애물에.
        // 없다면 무조건 아이템
        enITEM_POS_DIR pos_dir = (enITEM_POS_DIR)(Random.Range(0, 100) % 3 + 1);
        Vector3 horiVector = m_half_width * getHoriVector(_mc.m_MapDirection, pos_dir);
        Vector3 pos = Vector3.zero;

        // With one obstacle the item goes over the obstacle's position, otherwise over the cell's
        // own position. A sliding obstacle gets no item.
        if (obs_count > 0)
        {
            // 슬라이딩은 패스
            if (ObsList[0].obsActiontype == enOBSTACLE_ACTION_TYPE.SLIDING)
                return;

            // 반틀어진 섹션은 피한다...
            if (ObsList[0].obsType == enOBSTACLE_TYPE.OBS_HALF_BROKEN_LEFT)
                horiVector = m_half_width * getHoriVector(_mc.m_MapDirection, enITEM_POS_DIR.RIGHT);
            else if (ObsList[0].obsType == enOBSTACLE_TYPE.OBS_HALF_BROKEN_RIGHT)
                horiVector = m_half_width * getHoriVector(_mc.m_MapDirection, enITEM_POS_DIR.LEFT);
            pos = ObsList[0].obstacle.transform.position;
        }
        else
        {
            pos = _mc.position;
        }
        // Picks among the eligible types. With three types, 0..99 mod 3 slightly favours index 0,
        // which gets 34 of the 100 values.
        int type_count = Random.Range(0, 100) % possible_special_item.Count;
        enITEM_TYPE _super_itrm_type = possible_special_item[type_count];
        // The height is jump_height above the cell's Y_Height, whatever the obstacle's own y is.
        pos.y = jump_height + _mc.Y_Height;
        horiVector = Vector3.zero;
        GameObject g = MapResManager.shared.MapResAllocItem(_super_itrm_type, pos + horiVector);
 
        // If MapResManager returns null, nothing is registered on the cell.
        if (g == null)
        {
            return;
        }

        _mc.AddItemObject(g);

        
    }

	
	/// <summary>
	/// Places the given special item type with no unlock check, no chance roll and no lane offset,
	/// either over the single obstacle or over the cell position. Two or more obstacles, or a
	/// sliding obstacle, still block it.
	/// </summary>
	public static void GenerateSpecialItem(MapCell _mc, enITEM_TYPE _item_type)
	{
		// 특별 아이템 Link 해제. 
		ObstacleDB[] ObsList = _mc.GetObs();
		int obs_count = 0;
		if (ObsList != null)
			obs_count = ObsList.Length;
		
		// 장애물 두개 있으면 안한다.
		if (obs_count > 1)
			return;
		
		// 만약 장애물이 있다면, 1/3 확률로 장애물에.
		// 없다면 무조건 아이템
		Vector3 pos = Vector3.zero;
		
		if (obs_count > 0)
		{
			// 슬라이딩은 패스
			if (ObsList[0].obsActiontype == enOBSTACLE_ACTION_TYPE.SLIDING)
				return;
			pos = ObsList[0].obstacle.transform.position;
		}
		else
		{
			pos = _mc.position;
		}
		// Uses the same height rule as the random variant: jump_height above the cell's Y_Height.
		pos.y = jump_height + _mc.Y_Height;
		GameObject g = MapResManager.shared.MapResAllocItem(_item_type, pos);
		
		if (g == null)
		{
			return;
		}
		
		_mc.AddItemObject(g);
		
		
	}
	
    /// <summary>
    /// Takes the lane and the item count from the caller instead of rolling them. Unlike the other
    /// overload, _count is not clamped to the cell length.
    /// </summary>
    public static void GeneratePointItem(MapCell _mc_start, enITEM_POS_DIR _pos_dir, int _count)
    {
        MapCell mc = null;

        // Items are positioned from the start cell but registered on the cell linked in the start
        // cell's own direction. A start cell without that link gets no items.
        if (_mc_start.m_CellLink.ContainsKey(_mc_start.m_MapDirection))
        {
            mc = _mc_start.m_CellLink[_mc_start.m_MapDirection];
        }
        else
        {
            Debug.LogWarning("Error!! No Next Map cell error!!");
            return;
        }
        // The start-to-end distance is divided by the target spacing and truncated. For example,
        // 10.5 units gives 10 items spaced 1.05 apart.
        float _dist_horizon = Vector3.Distance(_mc_start.start_position, _mc_start.end_position);
        int _item_count = (int) (_dist_horizon / fIntervalDist);
        float _intervalDistNew = _dist_horizon / _item_count;

        // 랜덤으로 갯수 지정
        int rand_idx = Random.Range(0, 100) % m_itemCountSelect.Length;

        // 다음으로 이동할 벡터 계산
        Vector3 v_step = Util.GetBaseVectorByDirection(_mc_start.m_MapDirection);
        // v_step is one spacing along the run direction. The start offset of minus half the row
        // length centres the row: 10 items 1 apart start 5 units back, and the last one sits 4
        // units ahead.
        v_step = v_step * _intervalDistNew;

        // 아이템 목록 얻기
        ObstacleDB[] ObsList = _mc_start.GetObs();

        // 시작 위치 얻기
        Vector3 v_start_offset = -_count * 0.5f * v_step;

        // 장애물 몇개 있는지
        int obs_count = 0;
        if (ObsList != null)
            obs_count = ObsList.Length;

        // 맵의 시작 위치 얻기
        Vector3 v_start_position = _mc_start.position + v_start_offset;

        // 캐릭터의 초당 이동 수치 40M , 2.3
        float fRunningSpeed = RunningManager.shared.RunningSpeed / 30f * jump_second;
       
		// Offset for the caller's lane. The branches below may replace it to avoid a half-broken
		// floor or a vine.
		Vector3 v_left_right = m_half_width * getHoriVector(_mc_start.m_MapDirection, _pos_dir);

        // The checks run in order. Two or more obstacles stop everything. Next, the cell's own
        // floor type takes precedence over its obstacle list. Only after that is a single obstacle
        // examined.
        if (obs_count > 1)
        {
            return;   // 없느니프니 안함.
        }
        else if (_mc_start.m_ObsType == enOBSTACLE_TYPE.OBS_BROKEN)
        {
            // A fully broken floor always gets an arch in the chosen lane.
            setItem_Arch(mc, _count, v_start_position, v_left_right, v_step, _intervalDistNew / (fRunningSpeed * 0.5f));
        }
        else if (_mc_start.m_ObsType == enOBSTACLE_TYPE.OBS_HALF_BROKEN_LEFT)
        {
            // A half-broken floor forces a flat row into the opposite side lane: right for a left
            // break, left for a right break.
            v_left_right = m_half_width * getHoriVector(_mc_start.m_MapDirection, enITEM_POS_DIR.RIGHT); // 무조건 오른쪽으로
            setItem_Forward(mc, _count, v_start_position, v_left_right, v_step);
        }
        else if (_mc_start.m_ObsType == enOBSTACLE_TYPE.OBS_HALF_BROKEN_RIGHT)
        {
            v_left_right = m_half_width * getHoriVector(_mc_start.m_MapDirection, enITEM_POS_DIR.LEFT); // 무조건 왼쪽으로
            setItem_Forward(mc, _count, v_start_position, v_left_right, v_step);
        }
        else if (obs_count == 1)
        {

            // With one obstacle the row is centred on the obstacle instead of the cell. An
            // obstacle type that matches none of the branches below gets no items.
            v_start_position = ObsList[0].obstacle.transform.position + v_start_offset;

            // 2 지그재그 2 아치..
            if (ObsList[0].obsType == enOBSTACLE_TYPE.OBS_VINE_LEFT)
            {
                // Vines get a coin flip between a flat row on the side away from the vine and an
                // arch on the vine's own side.
                if (Random.Range(0, 100) % 2 == 0)
                {
                    v_left_right = m_half_width * getHoriVector(_mc_start.m_MapDirection, enITEM_POS_DIR.RIGHT); // 무조건 오른쪽으로
                    setItem_Forward(mc, _count, v_start_position, v_left_right, v_step);
                }
                else
                {
                    v_left_right = m_half_width * getHoriVector(_mc_start.m_MapDirection, enITEM_POS_DIR.LEFT); // 무조건 왼쪽으로
                    setItem_Arch(mc, _count, v_start_position, v_left_right, v_step, _intervalDistNew / (fRunningSpeed * 0.5f));
                }
            }
            else if (ObsList[0].obsType == enOBSTACLE_TYPE.OBS_VINE_RIGHT)
            {
                if (Random.Range(0, 100) % 2 == 0)
                {
                    v_left_right = m_half_width * getHoriVector(_mc_start.m_MapDirection, enITEM_POS_DIR.LEFT); // 무조건 왼쪽으로
                    setItem_Forward(mc, _count, v_start_position, v_left_right, v_step);
                }
                else
                {
                    v_left_right = m_half_width * getHoriVector(_mc_start.m_MapDirection, enITEM_POS_DIR.RIGHT); // 무조건 오른쪽으로
                    setItem_Arch(mc, _count, v_start_position, v_left_right, v_step, _intervalDistNew / (fRunningSpeed * 0.5f));
                }
            }
            else if (ObsList[0].obsType == enOBSTACLE_TYPE.OBS_LINE || ObsList[0].obsType == enOBSTACLE_TYPE.OBS_LYING_BAMBOO)
            {
                // Lines and lying bamboo keep the chosen lane and flip a coin between an arch and
                // a flat row.
                if (Random.Range(0, 100) % 2 == 0)
                {
                    setItem_Arch(mc, _count, v_start_position, v_left_right, v_step, _intervalDistNew / (fRunningSpeed * 0.5f));
                }
                else
                {
                    setItem_Forward(mc, _count, v_start_position, v_left_right, v_step);
                }
            }
        }
        else
        {
            // No obstacle and an intact floor give a flat row in the chosen lane.
            setItem_Forward(mc, _count, v_start_position, v_left_right, v_step);
        }
    }

    /// <summary>
    /// Rolls its own lane and a row length of 10 or 20, then applies the same placement rules as
    /// the overload above.
    /// </summary>
    public static void GeneratePointItem(MapCell _mc_start)
    {

        MapCell mc = null;

        if (_mc_start.m_CellLink.ContainsKey(_mc_start.m_MapDirection))
        {
            mc = _mc_start.m_CellLink[_mc_start.m_MapDirection];
        }
        else
        {
            Debug.LogWarning("Error!! No Next Map cell error!!");
            return;
        }
		
        float _dist_horizon = Vector3.Distance(_mc_start.start_position, _mc_start.end_position);
        int _item_count = (int) (_dist_horizon / fIntervalDist);
        float _intervalDistNew = _dist_horizon / _item_count;

        // 랜덤으로 갯수 지정
        int rand_idx = Random.Range(0, 100) % m_itemCountSelect.Length;
        // The row length is 10 or 20 with even odds, clamped to what fits in the cell. For
        // example, 20 on a cell that holds 10 becomes 10.
        int itemCount = Mathf.Clamp(m_itemCountSelect[rand_idx], 0, _item_count);
       
        // 다음으로 이동할 벡터 계산
        Vector3 v_step = Util.GetBaseVectorByDirection(_mc_start.m_MapDirection);
        v_step = v_step * _intervalDistNew;

        // 아이템 목록 얻기
        ObstacleDB[] ObsList = _mc_start.GetObs();

        // 시작 위치 얻기
        Vector3 v_start_offset = -itemCount * 0.5f * v_step;



        // 장애물 몇개 있는지
        int obs_count = 0;
        if (ObsList != null)
            obs_count = ObsList.Length;

        // 맵의 시작 위치 얻기
        Vector3 v_start_position = _mc_start.position + v_start_offset;
        
        // 캐릭터의 초당 이동 수치 40M , 2.3
        float fRunningSpeed = RunningManager.shared.RunningSpeed / 30f * jump_second;
       
		// 그 중에도 왼쪽 , 중앙 , 오른쪽
		enITEM_POS_DIR _pos_dir = (enITEM_POS_DIR)(Random.Range(0, 100) % 3 + 1);
		// The lane is rolled from 1..3. Any value other than LEFT or RIGHT gets a zero offset from
		// getHoriVector, which is the centre lane.
		Vector3 v_left_right = m_half_width * getHoriVector(_mc_start.m_MapDirection, _pos_dir);
		
		
        // The branches mirror the first overload, using itemCount where that one uses _count.
        if (obs_count > 1)
        {
            return;   // 없느니프니 안함.
        }
        else if (_mc_start.m_ObsType == enOBSTACLE_TYPE.OBS_BROKEN)
        {
            // 어치형
            setItem_Arch(mc, itemCount, v_start_position, v_left_right, v_step, _intervalDistNew / (fRunningSpeed * 0.5f));
        }
        else if (_mc_start.m_ObsType == enOBSTACLE_TYPE.OBS_HALF_BROKEN_LEFT)
        {
            v_left_right = m_half_width * getHoriVector(_mc_start.m_MapDirection, enITEM_POS_DIR.RIGHT); // 무조건 오른쪽으로
            setItem_Forward(mc, itemCount, v_start_position, v_left_right, v_step);
        }
        else if (_mc_start.m_ObsType == enOBSTACLE_TYPE.OBS_HALF_BROKEN_RIGHT)
        {
            v_left_right = m_half_width * getHoriVector(_mc_start.m_MapDirection, enITEM_POS_DIR.LEFT); // 무조건 왼쪽으로
            setItem_Forward(mc, itemCount, v_start_position, v_left_right, v_step);
        }
        else if (obs_count == 1)
        {

            v_start_position = ObsList[0].obstacle.transform.position + v_start_offset;

            // 2 지그재그 2 아치..
            if (ObsList[0].obsType == enOBSTACLE_TYPE.OBS_VINE_LEFT)
            {
                if (Random.Range(0, 100) % 2 == 0)
                 {
                    v_left_right = m_half_width * getHoriVector(_mc_start.m_MapDirection, enITEM_POS_DIR.RIGHT); // 무조건 오른쪽으로
                    setItem_Forward(mc, itemCount, v_start_position, v_left_right, v_step);
                }
                else
                {
                    v_left_right = m_half_width * getHoriVector(_mc_start.m_MapDirection, enITEM_POS_DIR.LEFT); // 무조건 왼쪽으로
                    setItem_Arch(mc, itemCount, v_start_position, v_left_right, v_step, _intervalDistNew / (fRunningSpeed * 0.5f));
                }
            }
            else if (ObsList[0].obsType == enOBSTACLE_TYPE.OBS_VINE_RIGHT)
            {
                if (Random.Range(0, 100) % 2 == 0)
                {
                    v_left_right = m_half_width * getHoriVector(_mc_start.m_MapDirection, enITEM_POS_DIR.LEFT); // 무조건 왼쪽으로
                    setItem_Forward(mc, itemCount, v_start_position, v_left_right, v_step);
                }
                else
                {
                    v_left_right = m_half_width * getHoriVector(_mc_start.m_MapDirection, enITEM_POS_DIR.RIGHT); // 무조건 오른쪽으로
                    setItem_Arch(mc, itemCount, v_start_position, v_left_right, v_step, _intervalDistNew / (fRunningSpeed * 0.5f));
                }
            }
            else if (ObsList[0].obsType == enOBSTACLE_TYPE.OBS_LINE || ObsList[0].obsType == enOBSTACLE_TYPE.OBS_LYING_BAMBOO)
            {
                if (Random.Range(0, 100) % 2 == 0)
                 {
                    setItem_Arch(mc, itemCount, v_start_position, v_left_right, v_step, _intervalDistNew / (fRunningSpeed * 0.5f));
                 }
                else
                {
                    setItem_Forward(mc, itemCount, v_start_position, v_left_right, v_step);
                }
            }
        }
        else
        {
            setItem_Forward(mc, itemCount, v_start_position, v_left_right, v_step);
        }
    }

    /// <summary>
    /// Lays items in a straight line, one step apart and shifted by the lane offset. It stops at
    /// the first failed allocation, so none of the remaining items are placed.
    /// </summary>
    protected static void setItem_Forward(MapCell _mc, int itemCount, Vector3 v_start_position, Vector3 v_left_right, Vector3 vStep)
    {
        GameObject g = null;
        for (int i = 0; i < itemCount; i++)
        {
            g = MapResManager.shared.MapResAllocItem(enITEM_TYPE.POINT, (v_start_position + i * vStep + v_left_right));
            if (g == null)
                return;
            _mc.AddItemObject(g);
        }
    }


    /// <summary>
    /// Lays items along half a sine wave, with height = jump_height × sin(i/itemCount × π). With 10
    /// items, i=0 is at 0, i=5 peaks at 2.7, and i=9 is about 0.83. A failed allocation skips only
    /// that item and the loop continues.
    /// </summary>
    protected static void setItem_Arch(MapCell _mc, int itemCount, Vector3 v_start_position , Vector3 v_left_right, Vector3 vStep, float intervalDistNew)
    {
        int itemArchPos = (int)( itemCount *0.5f );
         GameObject g = null;
        for (int i = 0; i < itemCount; i++)
        {
			float heightY = jump_height * Mathf.Clamp(Mathf.Sin( ( (float)i / itemCount ) *Mathf.PI ), 0f, 1f );
			
            g = MapResManager.shared.MapResAllocItem(enITEM_TYPE.POINT, (v_start_position + i * vStep + new Vector3(0f, heightY, 0f) + v_left_right) );
			
			
            if (g != null)
            {
                _mc.AddItemObject(g);
            }
        }
    }

    /// <summary>
    /// Returns a vector of length m_half_width to the left or right of the run direction. Running
    /// NORTH, LEFT is −x and RIGHT is +x; running SOUTH flips them; EAST and WEST use z. Any other
    /// lane or direction gives zero.
    /// </summary>
    protected static Vector3 getHoriVector(enMC_DIR _dir, enITEM_POS_DIR _pos_dir)
    {
        if (_pos_dir == enITEM_POS_DIR.LEFT)
        {
            if (_dir == enMC_DIR.NORTH)
            {
                return new Vector3((float)m_half_width * -1f, 0, 0);
            }
            else if (_dir == enMC_DIR.SOUTH)
            {
                return new Vector3((float)m_half_width, 0, 0);
            }
            else if (_dir == enMC_DIR.EAST)
            {
                return new Vector3(0, 0, m_half_width);
            }
            else if (_dir == enMC_DIR.WEST)
            {
                return new Vector3(0, 0, (float)m_half_width * -1f);
            }
        }
        else if (_pos_dir == enITEM_POS_DIR.RIGHT)
        {
            if (_dir == enMC_DIR.NORTH)
            {
                return new Vector3(m_half_width, 0, 0);
            }
            else if (_dir == enMC_DIR.SOUTH)
            {
                return new Vector3(m_half_width * -1f, 0, 0);
            }
            else if (_dir == enMC_DIR.EAST)
            {
                return new Vector3(0, 0, (float)m_half_width * -1f);
            }
            else if (_dir == enMC_DIR.WEST)
            {
                return new Vector3(0, 0, m_half_width);
            }
        }
        return Vector3.zero;
    }

    /// <summary>
    /// Chooses the cell that follows _mc. Forward cells, L-shaped cells and shape value 0 follow
    /// the cell's own direction. A T-shaped cell picks one of its two side branches with even odds.
    /// Returns null when the needed link is absent or the shape is none of these.
    /// </summary>
    protected static MapCell getNextCell(MapCell _mc)
    {
		MapCell m = null;
		
		if( _mc.m_ShapeType == enMC_SHAPE_TYPE.FORWARD || _mc.m_ShapeType == (enMC_SHAPE_TYPE)(0) )
		{
			if (_mc.m_CellLink.ContainsKey(_mc.m_MapDirection))
			{
				m = _mc.m_CellLink[_mc.m_MapDirection];
			}
		}
		else if( _mc.m_ShapeType == enMC_SHAPE_TYPE.L_SECTION )
		{
			if (_mc.m_CellLink.ContainsKey(_mc.m_MapDirection))
			{
				m = _mc.m_CellLink[_mc.m_MapDirection];
			}
		}else if( _mc.m_ShapeType == enMC_SHAPE_TYPE.T_SECTION )
		{
			int _real_random = Random.Range(0, 100) % 2;
			if(_mc.m_MapDirection == enMC_DIR.NORTH  || _mc.m_MapDirection == enMC_DIR.SOUTH)
			{
				if(_real_random == 0)
				{
					if (_mc.m_CellLink.ContainsKey(enMC_DIR.EAST))
						m = _mc.m_CellLink[enMC_DIR.EAST];
				}else
				{
					if (_mc.m_CellLink.ContainsKey(enMC_DIR.WEST))
						m = _mc.m_CellLink[enMC_DIR.WEST];

				}
			}else if(_mc.m_MapDirection == enMC_DIR.EAST  || _mc.m_MapDirection == enMC_DIR.WEST)
			{
				if(_real_random == 0)
				{
					if (_mc.m_CellLink.ContainsKey(enMC_DIR.SOUTH))
						m = _mc.m_CellLink[enMC_DIR.SOUTH];
				}else
				{

					if (_mc.m_CellLink.ContainsKey(enMC_DIR.NORTH))
						m = _mc.m_CellLink[enMC_DIR.NORTH];
				}
			}

		}
		return m;
    }

    public void GenerateUseItem(MapCell _mc)
    {

    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
