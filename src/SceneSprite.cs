/*
 * Subclass of L_SceneSpritebase with an empty constructor and no members of its own.
 */
using UnityEngine;

public class SceneSprite : L_SceneSpritebase
{

	public SceneSprite ()
	{
	}

}
