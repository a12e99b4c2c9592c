/*
 * Plain menu entry holding an image, a title and a checked flag.
 */
using UnityEngine;

public class MenuModel 
{
    public MenuModel(){}

    public string image;
    public string title;
    public bool isChecked;
 

}
