/*
 * Reads the colour under a click from a picker texture and writes it into a shared material, which
 * changes every renderer using that material.
 */
using UnityEngine;

public class PlayerColorChanger : MonoBehaviour
{

	public int paramX;
	public int paramY;

	public UITexture uiTexture;
	Texture2D colorPicker;

	public Material itemColor;
	int imageWidth, imageHeight;

	Material matCar;
	MeshRenderer meshCar;
	public GameObject car;
	// Use this for initialization
	void Start()
	{
		imageWidth = uiTexture.width;
		imageHeight = uiTexture.height;
		colorPicker = (Texture2D)uiTexture.mainTexture;
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void OnClick()
	{
		Vector3 mousePosition = Input.mousePosition;

		int mousePositionX = (int)mousePosition.x;
		int mousePositionY = (int)mousePosition.y;

		// Screen pixels count from the bottom-left, and paramX and paramY shift them into texture
		// pixels. For example, a click at (300, 200) with offsets (-100, -50) reads pixel (200,
		// 150).
		Color planeColor = colorPicker.GetPixel(mousePositionX + paramX, mousePositionY + paramY);
		itemColor.color = planeColor;
		print("Plane Color: " + itemColor.color);

	}

}
