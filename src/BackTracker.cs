/*
 * On Escape release, raises the static OnBackClick event and sends OnBackClick to this object.
 */
using UnityEngine;
using UnityEngine.Events;

public class BackTracker : MonoBehaviour {
    public static event UnityAction OnBackClick;	
    void Update(){
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (OnBackClick != null)
                OnBackClick();
            SendMessage("OnBackClick");
        }
    }
}
