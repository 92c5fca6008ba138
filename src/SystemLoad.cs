/*
 * Builds the in-game scene on Awake. It instantiates the selected character prefab from Resources
 * under a character pivot, then creates a Manager object holding the gameplay manager components,
 * parented under this object. The server's SelectCharID is first copied into SystemConfigPanel,
 * and that category picks the prefab path. KungCat is used for any unlisted category, and also
 * when no config panel exists.
 */
using UnityEngine;
using System.Text;

public class SystemLoad : MonoBehaviour {

    public GameObject CharacterParent;
    protected GameObject m_go_manager;
    void Awake()
    {
        if (CharacterParent == null)
        {
            // Falls back to a scene lookup by name when no parent was assigned in the Inspector.
            CharacterParent = GameObject.Find("_PivotCharacter");
        }
        if( GlobalData._GData != null && SystemConfigPanel.shared != null )
        {
            // When both singletons exist, this replaces the panel's selection with the server's,
            // converted from server ID to character category.
            SystemConfigPanel.shared.SELET_Character = Util.charServerID_to_charCategory((int)GlobalData._GData.MyInfo.SelectCharID);
        }

        if (CharacterParent != null)
        {
            if (SystemConfigPanel.shared != null)
            {
                string prefab_res_path = "Character/Prefab/KungCat";
                if (SystemConfigPanel.shared.SELET_Character == enCHAR_CATEGORY.RIVAL)
                {
                    prefab_res_path = "Character/Prefab/Rival";
                }
                else if (SystemConfigPanel.shared.SELET_Character == enCHAR_CATEGORY.KUNG_SISTER)
                {
                    prefab_res_path = "Character/Prefab/KungSister";
                }
                else if (SystemConfigPanel.shared.SELET_Character == enCHAR_CATEGORY.MONKEY)
                {
                    prefab_res_path = "Character/Prefab/Monkey";
                }else if (SystemConfigPanel.shared.SELET_Character == enCHAR_CATEGORY.LION)
                {
					prefab_res_path = "Character/Prefab/Lion";
				}

                // The as-cast gives null if the loaded asset is not a GameObject, and that case
                // goes to the error log.
                GameObject go_character = UnityEngine.Object.Instantiate(Resources.Load(prefab_res_path)) as GameObject;
            
                if (go_character != null)
                {
                    go_character.transform.parent = CharacterParent.transform;

						// Strips the "(Clone)" suffix that Instantiate adds, so the character
						// keeps its prefab name; the fallback branch below changes neither the
						// name nor the local position.
						StringBuilder str_character_name = new StringBuilder(go_character.name);
						str_character_name.Replace("(Clone)", string.Empty);
						go_character.name = str_character_name.ToString();
					go_character.transform.localPosition = Vector3.zero;
                }
                else
                {
                    Debug.LogError("character load failed!");
                }

            }
            else
            {
                GameObject go_character = UnityEngine.Object.Instantiate(Resources.Load("Character/Prefab/KungCat")) as GameObject;

                if (go_character != null)
                {
                    go_character.transform.parent = CharacterParent.transform;
                }
                else
                {
                    Debug.LogError("character load failed!");
                }
            }
        }
        else 
        {
            Debug.Log("CharacterParent is null");
        }


        m_go_manager = new GameObject("Manager");
        if (m_go_manager != null)
        {
            // AddComponent runs each new component's Awake right away on an active object, so
            // earlier managers already exist when later ones wake; for example, TutorialManager's
            // Awake reads InputManager.shared.
            RunningManager rm = m_go_manager.AddComponent<RunningManager>();
            rm.RunningPivot = GameObject.Find("Pivot");

            m_go_manager.AddComponent<InputManager>();
            m_go_manager.AddComponent<ObstacleGenerator>();
            m_go_manager.AddComponent<GamePlayManager>();
            m_go_manager.AddComponent<EffectManager>();
            m_go_manager.AddComponent<LevelManager>();
            m_go_manager.AddComponent<MapResManager>();
            m_go_manager.AddComponent<MapGenerator>();
            m_go_manager.AddComponent<ItemManager>();
            m_go_manager.AddComponent<PointManager>();
            m_go_manager.AddComponent<TutorialManager>();
            m_go_manager.AddComponent<UIManager>();
            
            m_go_manager.transform.parent = this.transform;
        }
        else
        {
            Debug.Log("Can't create GameObject!!");
        }
    }
}
