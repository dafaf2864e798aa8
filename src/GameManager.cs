using UnityEngine;

/// <summary>
/// Game-wide state that outlives scene loads: Drag's grab position and Scene2's round.
/// </summary>
public class GameManager
{
    private static GameManager instance;

    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }

    public Vector3 is_old_position;
    public int s2count;
}
