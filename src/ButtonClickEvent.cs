/*
 * Acts on a click according to Type: pause shows Resume, hides Pause and freezes time; resume
 * undoes that; restart resets time and reloads the Game scene.
 */
using UnityEngine;

public class ButtonClickEvent : MonoBehaviour {
    public enum enuClickType
    { 
        pause, 
        reusme, 
        restart, 
    }
    public enuClickType Type;
    public GameObject Pause;
    public GameObject Resume;
   void OnClick()
   {
       switch (Type)
       {
           case enuClickType.pause:
               {
                   Resume.SetActive(true);
                   Pause.SetActive(false);
                   Time.timeScale = 0;
               }
               break;
           case enuClickType.reusme:
               {
                   Pause.SetActive(true);
                   Resume.SetActive(false);
                   Time.timeScale = 1;
               }
               break;
           case enuClickType.restart:
               {
                   // Time.timeScale survives scene loads, so without this a restart from pause
                   // would open the scene frozen.
                   Time.timeScale = 1;
                   Application.LoadLevel("Game");
               }
               break;
       }
   }
}
