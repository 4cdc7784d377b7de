/*
 * Sends each widget click to the SceneObject on the clicked object, and ignores objects that have
 * no SceneObject.
 */
using UnityEngine;


public class Juxian3DWindow : WindowRoot
{

    protected override void HandleWidgetClick(GameObject gb)
    {
        string name = gb.name;
        SceneObject sceneObj = gb.GetComponent<SceneObject>();

        if (sceneObj == null)
        {
            return;
        }
        sceneObj.OnClicked();
        switch (name)
        {

        }
    }
}
