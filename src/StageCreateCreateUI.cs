/*
 * Shows this panel from the position it had at Awake and turns the Filter off, either once its
 * tween ends or straight away when no tween is asked for.
 */
using UnityEngine;

public class StageCreateCreateUI : MonoBehaviour
{
    [SerializeField]
    UITweener tweener;
    
    Vector3 initLocalPosition = Vector3.zero;
    
    void Awake()
    {
        initLocalPosition = gameObject.transform.localPosition;
    }
    
    public void Play(bool tween)
    {
        gameObject.transform.localPosition = initLocalPosition;
        
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        
        if (tween)
        {
            // When a tween is asked for but no tweener is assigned, Filter.Off is not called at
            // all.
            if (tweener != null)
            {
                tweener.AddOnFinished(() => Filter.Off());
                
                tweener.PlayForward();
            }
        }
        else
        {
            Filter.Off();
        }
    }
}
