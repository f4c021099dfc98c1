/*
 * Renders one board tile. The checked state picks the background, the type code picks the icon,
 * row and column set the position, and losing life flips the tile and then destroys it.
 */
#region Preamble


using UnityEngine;

#endregion

public class AnimalView : AnimalViewViewBase
{
	#region Fields

	public UISprite BackgroundUISprite;
	public UISprite AnimalUISprite;

	#endregion

	#region Public Methods

	public override void CheckedChanged(bool isChecked)
	{
		base.CheckedChanged(isChecked);
		this.BackgroundUISprite.spriteName = isChecked ? "bg_animal_active" : "bg_animal_normal";
		this.BackgroundUISprite.MarkAsChanged();

		if (isChecked)
		{
			AudioController.Play("Clicker");
		}
	}

	public override void PositionChanged(Position position)
	{
		base.PositionChanged(position);

		transform.localPosition = new Vector3(Commons.GetPositionAnimalX(position.ColumnIndex), Commons.GetPositionAnimalY(position.RowIndex), 0);
    }

	public override void TypeCodeChanged(int value)
	{
		base.TypeCodeChanged(value);
		// The sprite name is the code as text, e.g. type code 7 selects sprite "7".
		this.AnimalUISprite.spriteName = value.ToString();
	}

	public override void IsLiveChanged(bool isAlive)
	{
		base.IsLiveChanged(isAlive);

		if (!isAlive)
		{
			// Turns edge-on about Y over 100 ms less than the delay ConnectorView waits before
			// hiding its lines. The GameObject is destroyed only once this turn completes.
			LTDescr flip = LeanTween.rotate(
				gameObject,
				new Vector3(0, 90, 0),
				(Configs.MILLISECONDS_DESTROY_ANIMAL - 100) / 1000.0f);

			flip.setOnComplete( (object _) => {
					Destroy(gameObject);
				});
		}
	}

	#endregion
}
