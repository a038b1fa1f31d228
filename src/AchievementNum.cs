/*
 * Counts achievements whose type in PlayerData is 1 across the first 50 ids and shows the total,
 * hiding its own GameObject when there are none. It refreshes at start and then every three
 * seconds.
 */
using UnityEngine;

public class AchievementNum : MonoBehaviour
{
    public UILabel m_Label;
    private float m_UpdateTime;

    // Use this for initialization
    void Start()
    {
        m_UpdateTime = Time.time + 3.0f;
        AchievementNumUpdate();
    }

    // Update is called once per frame
    void Update()
    {
        if (m_UpdateTime < Time.time )
        {
            m_UpdateTime = Time.time + 3.0f;
            AchievementNumUpdate();
        }
    }

    public int AchievementNumUpdate()
    {
        int total = 0;
        for (int i = 0; i < 50; i++)
        {
            if (PlayerData.Instance.getAchievementType(i) == 1)
            {
                total++;
            }
        }
        // Once the object deactivates itself, Unity stops calling Update, so the count is not
        // refreshed again until something reactivates it.
        if (total <= 0)
        {
            if (gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }
        }
        else
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
            m_Label.text = total.ToString();
        }
        return total;
    }


}
