/*
 * Lets the player drag this object with the mouse, then snaps it back to where the drag began. On
 * press it records the grab offset and the starting position in
 * GameManager.Instance.is_old_position, fires ActionDownEvent and starts sounds, particles or
 * collider changes chosen by the object's name or tag. While dragging, the object follows the
 * cursor and fires ActionMoveEvent unless flag is set. On release it fires ActionUpEvent, restores
 * the recorded position and stops or resets those effects.
 */
using UnityEngine;

/// <summary>
/// Unity sends OnMouseDown, OnMouseDrag and OnMouseUp only to objects that have a collider, so one
/// is added if absent.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    /// <summary>
    /// ゲームオブジェクトが操作を受け付けない状態であるか
    /// </summary>
    public static bool flag = false;
    private Vector3 screenPoint;
    private Vector3 offset;

    #region イベント関連

    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    void Start()
    {

    }

    private void OnMouseDown()
    {
        // Keeps the gap between the grab point and the object's position, so the object does not
        // jump its centre onto the cursor.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = true;

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
        // This is one shared slot that the release handler reads back, so the object returns to
        // where this press started.
        GameManager.Instance.is_old_position = gameObject.transform.position;

        if (transform.name == "cutter")
        {
            // GameObject.Find returns null for missing or inactive objects, so each named object
            // must exist and be active or this line throws.
            GameObject.Find("s1hand1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("s1hand2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("crushing (1)").GetComponent<AudioSource>().Play();
        }
        if (transform.tag == "tube" || transform.tag == "bottle")
        {
            GameObject.Find("draging (1)").GetComponent<AudioSource>().Play();
        }
        if (transform.name == "pencutter")
        {
            // Pressing pencutter or s10machine resizes pencutter's collider, and each release
            // branch writes its own fixed values back.
            GameObject.Find("pencutter").GetComponent<BoxCollider>().center = new Vector2(-1.790444f, -0.8249044f);
            GameObject.Find("pencutter").GetComponent<BoxCollider>().size = new Vector2(0.4612047f, 0.4043156f);
        }
        if (transform.name == "s10machine")
        {
            GameObject.Find("pencutter").GetComponent<BoxCollider>().center = new Vector2(-1.047029f, -8.797847E-07f);
            GameObject.Find("pencutter").GetComponent<BoxCollider>().size = new Vector2(2.607037f, 0.9500001f);
        }
        if (transform.name == "glue")
        {
            GameObject.Find("gluespark").GetComponent<ParticleSystem>().Play();
            GameObject.Find("hitglue").GetComponent<ParticleSystem>().Play();
            GameObject.Find("partglow").GetComponent<ParticleSystem>().Play();
            GameObject.Find("draging (1)").GetComponent<AudioSource>().Play();
        }
    }

    void OnMouseDrag()
    {

        // flag is static, so setting it true freezes dragging for every Drag at once, while the
        // press and release handlers still run.
        if (flag == false)
        {
            //ポインタ（マウス）のスクリーン座標系（x・y）及びスクリーン座標系（z）
            Vector3 currentScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

            //  オブジェクト座標を取得
            Vector3 objCoord = Camera.main.ScreenToWorldPoint(currentScreenSpace) + offset;

            // オブジェクト座標をtransform.positionに設定
            transform.position = objCoord;

            if (ActionMoveEvent != null)
            {
                ActionMoveEvent();
            }
        }
    }
    private void OnMouseUp()
    {
        Cursor.visible = true;

        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        gameObject.transform.position = GameManager.Instance.is_old_position;
        if (transform.name == "pencutter")
        {
            GameObject.Find("pencutter").GetComponent<BoxCollider>().center = new Vector2(-1.093771f, -0.4053509f);
            GameObject.Find("pencutter").GetComponent<BoxCollider>().size = new Vector2(1.854549f, 1.243422f);
        }
        if (transform.name == "s10machine")
        {
            GameObject.Find("pencutter").GetComponent<BoxCollider>().center = new Vector2(-1.434986f, -0.1001273f);
            GameObject.Find("pencutter").GetComponent<BoxCollider>().size = new Vector2(0.2280789f, 0.3094509f);
        }
        if (transform.name == "glue")
        {
            GameObject.Find("gluespark").GetComponent<ParticleSystem>().Stop();
        }
        if (transform.name == "cutter")
        {
            // Stops the crushing sound that started when the cutter was pressed.
            GameObject.Find("crushing (1)").GetComponent<AudioSource>().Stop();
        }
    }
    #endregion
}
