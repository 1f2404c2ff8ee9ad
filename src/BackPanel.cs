/*
 * Draws an optional empty GUI box whose height and vertical position come from percentages of the
 * screen height, computed once in Awake. Width and horizontal position stay zero until the setters
 * assign them. Start calls WithParent on each direct child that carries a DisplayTexture or
 * ButtonGeneric component.
 */
using UnityEngine;

public class BackPanel : MonoBehaviour 
{
	public bool isVisible;
	public float panelSizeYInPercent;
	public float panelPosYInPercent;

	private Vector2 panelPos = Vector2.zero;
	private Vector2 panelSize = Vector2.zero;

	void Awake()
	{
		float onePercentHeight = Screen.height * 0.01f;

		if( panelSizeYInPercent != 0 ) panelSize.y = onePercentHeight * panelSizeYInPercent;
		// The percentage marks the panel's center, so half the height is subtracted to get the top
		// edge; for example, a 1000 px screen with size 20 and position 50 gives a height of 200
		// and a top of 400.
		if( panelPosYInPercent != 0 ) panelPos.y = onePercentHeight * panelPosYInPercent - panelSize.y * 0.5f;
	}

	void Start()
	{
		foreach( Transform child in transform )
		{
			// A child that has both components gets only the DisplayTexture call.
			if( child.gameObject.GetComponent<DisplayTexture>() )
			{
				child.gameObject.GetComponent<DisplayTexture>().WithParent();
			}
			else if( child.gameObject.GetComponent<ButtonGeneric>() )
			{
				child.gameObject.GetComponent<ButtonGeneric>().WithParent();
			}
		}
	}

	public Vector2 GetPanelPos()
	{
		return panelPos;
	}

	public Vector2 GetPanelSize()
	{
		return panelSize;
	}

	public void SetPanelPos( Vector2 _position )
	{
		panelPos = _position;
	}

	public void SetPanelPosX( float _positionX )
	{
		panelPos.x = _positionX;
	}

	public void SetPanelSize( Vector2 _size )
	{
		panelSize = _size;
	}

	public void SetPanelSizeX( float _sizeX )
	{
		panelSize.x = _sizeX;
	}

	void OnGUI()
	{
		if( isVisible )
		{
			GUI.Box( new Rect( panelPos.x, panelPos.y, panelSize.x, panelSize.y ), "" );
		}
	}
}
