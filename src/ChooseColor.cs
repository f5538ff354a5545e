/*
 * Color picker for the car chosen in PlayerData. On enable it shows only that car's model and
 * restores the saved color index. The arrow buttons step that index through the car's ColorInfo
 * list, wrapping at both ends. Each step tints the preview swatch, swaps the car's mesh and saves
 * the new index at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseColor : MonoBehaviour {

    public GameObject[] Cars;
    MeshFilter carMesh;

    public Image colorImage;
    public int curId;
    public ColorInfoArray[] colorInfoArrays;

    void OnEnable(){
        curId = PlayerData.instance.selectedCarColorId;
        for (int i = 0; i < Cars.Length; i++)
        {
            Cars[i].SetActive(PlayerData.instance.selectedCarId == i);
        }
        
        // Cars and colorInfoArrays are both indexed by selectedCarId, so the two arrays must list
        // the cars in the same order.
        carMesh = Cars[PlayerData.instance.selectedCarId].GetComponent<MeshFilter>();
        SetCar();
    }

    public void OnLeftButtonClicck(){
        ChangeColor(-1);
    }

    public void OnRightButtonClick(){
        ChangeColor(1);
    }

    void SetCar(){
        colorImage.color = colorInfoArrays[PlayerData.instance.selectedCarId].colorInfos[curId].color;
        carMesh.sharedMesh = colorInfoArrays[PlayerData.instance.selectedCarId].colorInfos[curId].mesh;
        PlayerData.instance.selectedCarColorId = curId;
        PlayerData.instance.SaveData();
    }

    /// <summary>
    /// With three colors, index 0 and turn -1 gives -1, which wraps to 2; index 2 and turn +1 gives
    /// 3, which wraps to 0.
    /// </summary>
    void ChangeColor(int turn){
        curId+=turn;
        if (curId<0)
        {
            curId = colorInfoArrays[PlayerData.instance.selectedCarId].colorInfos.Length - 1;
        } else if (curId>colorInfoArrays[PlayerData.instance.selectedCarId].colorInfos.Length - 1)
        {
            curId = 0;
        }
        SetCar();
    }

}
