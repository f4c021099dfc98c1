/*
 * Draws a match's path with up to three line sprites, one for each segment between consecutive
 * positions of the bound way. Each new way cancels the previous hide timer, shows the segments it
 * needs, and starts a new timer that hides all three lines after the animal-removal delay.
 */
#region Using

using System;

using UnityEngine;

using UniRx;

#endregion

public class ConnectorView : ConnectorViewViewBase
{
	#region Fields

	public UISprite Line1;
	public UISprite Line2;
	public UISprite Line3;

	public IDisposable HideLinesDisposable;

	#endregion

	#region Public Methods

	public override void MatchWayChanged(MatchWayViewModel way)
	{
		base.MatchWayChanged(way);

		// Cancels a pending hide from the previous match, so it cannot blank the lines just drawn,
		// and hides the previous lines now, so none that this way does not use stays up.
		if (this.HideLinesDisposable != null)
		{
			this.HideLinesDisposable.Dispose();
			this.HideLinesDisposable = null;
			this.Line1.gameObject.SetActive(false);
			this.Line2.gameObject.SetActive(false);
			this.Line3.gameObject.SetActive(false);
		}

		// A null or empty way draws nothing and plays no sound, but a hide timer is still started
		// below.
		if (way == null || way.Positions.Count == 0)
		{
			this.Line1.gameObject.SetActive(false);
			this.Line2.gameObject.SetActive(false);
			this.Line3.gameObject.SetActive(false);
		}
		else
		{
			AudioController.PlayMusic("Matched");
			// N positions give N - 1 segments, up to three. For example, 3 positions draw Line1
			// from 0 to 1 and Line2 from 1 to 2, and Line3 is not touched here.
			if (way.Positions.Count > 1)
			{
				this.Line1.gameObject.SetActive(true);
				this.DrawLine(this.Line1, way.Positions[0], way.Positions[1]);
			}
			if (way.Positions.Count > 2)
			{
				this.Line2.gameObject.SetActive(true);
				this.DrawLine(this.Line2, way.Positions[1], way.Positions[2]);
			}
			if (way.Positions.Count > 3)
			{
				this.Line3.gameObject.SetActive(true);
				this.DrawLine(this.Line3, way.Positions[2], way.Positions[3]);
			}
		}

		this.HideLinesDisposable = Observable.Timer(TimeSpan.FromMilliseconds(Configs.MILLISECONDS_DESTROY_ANIMAL))
		                                     .Subscribe( (_) =>
		                                                 {
			                                                 this.Line1.gameObject.SetActive(false);
			                                                 this.Line2.gameObject.SetActive(false);
			                                                 this.Line3.gameObject.SetActive(false);
		                                                 });
	}

	#endregion

	#region Other Methods

	/// <summary>
	/// Anchors the sprite at the origin cell, turns it toward the target, and stretches it along
	/// one axis. When the columns differ, the rows are ignored.
	/// </summary>
	private void DrawLine(UISprite line, Position origin, Position target)
	{
		line.transform.localPosition = new Vector3(Commons.GetPositionAnimalX(origin.ColumnIndex), Commons.GetPositionAnimalY(origin.RowIndex), 0);

		if (origin.ColumnIndex == target.ColumnIndex)
		{
			if (origin.RowIndex > target.RowIndex)
			{
				//up
				line.transform.localRotation = Quaternion.AngleAxis(90, Vector3.back);
			}
			else
			{
				//down
				line.transform.localRotation = Quaternion.AngleAxis(-90, Vector3.back);
			}
		}
		else if (origin.ColumnIndex > target.ColumnIndex)
		{
			//left
			line.transform.localRotation = Quaternion.AngleAxis(180, Vector3.back);
		}
		else
		{
			//right
			line.transform.localRotation = Quaternion.AngleAxis(0, Vector3.back);
		}


		// Width is half the line height plus the distance between the cells. For example, height
		// 20 and cells 100 apart give 10 + 100 = 110, and the cast drops any fraction.
		if (origin.ColumnIndex == target.ColumnIndex)
		{
			line.width = line.height / 2 + (int) Math.Abs(Commons.GetPositionAnimalY(origin.RowIndex) - Commons.GetPositionAnimalY(target.RowIndex));
		}
		else
		{
			line.width = line.height / 2 + (int) Math.Abs(Commons.GetPositionAnimalX(origin.ColumnIndex) - Commons.GetPositionAnimalX(target.ColumnIndex));
		}
	}

	#endregion
}
