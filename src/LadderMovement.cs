/*
 * Drives a two-section ladder from UI sliders. While a drag is active, Update moves this object's
 * section by a fixed step each frame; at its maximum it hands control to the third section, which
 * hands it back when lowered to its minimum. Positions are rebuilt into localPosition from the
 * public axis arrays, so the arrays and the running values must change together.
 */
using UnityEngine;

public class LadderMovement : MonoBehaviour {
 
	/// <summary>
	/// Local x, y, z of this section; Start reads the starting value of the driven component from
	/// here.
	/// </summary>
	public float[] second_ladder_axis=new float[3];
	public SliderInfo slider_info;
	public float[] third_ladder_axis=new float[3];
	public Transform thirdLadder;
    public SliderInfo slider_info2;
	private float second_ladder;
	private float third_ladder;
	private bool drag_begin;
	private bool third_ladder_check;
	private int index;
	private float second_reset_values;
	private float third_reset_values;
	
	void Start () {

        // Index 2 means only the z component is driven; x and y keep their inspector values.
        index = 2;
        second_ladder = second_reset_values = second_ladder_axis[index];
		third_ladder = third_reset_values=third_ladder_axis[index];
	}
	
	void Update () {
		
		if (drag_begin) {
            
            if (!third_ladder_check)
            {
                // The step is per frame and is not scaled by time. With max 5 and change_ratio
                // 0.5, a value of 4 becomes 4.5 and then 5, and reaching 5 flips control to the
                // third section.
                if (slider_info.slider.value > 0f && second_ladder < slider_info.slider_max_value)
                {
                    second_ladder += slider_info.change_ratio;

                    if (second_ladder >= slider_info.slider_max_value)
                    {
                        third_ladder_check = true;
                    }
                }
                else if (slider_info.slider.value < 0f && second_ladder > slider_info.slider_min_value)
                {
                    second_ladder -= slider_info.change_ratio;
                }
                second_ladder_axis[index] = second_ladder;
                transform.localPosition = new Vector3(second_ladder_axis[0], second_ladder_axis[1], second_ladder_axis[2]);
            }
            else
            {
                // The third section only moves while the second is at its top. Lowering it to its
                // minimum returns control to the second section on the next frame.
                if (slider_info2.slider.value > 0f && third_ladder < slider_info2.slider_max_value)
                {
                    third_ladder += slider_info2.change_ratio;
                   
                }
                else if (slider_info2.slider.value < 0f && third_ladder > slider_info2.slider_min_value)
				{
                    third_ladder -= slider_info2.change_ratio;
                   
                    if(third_ladder<= slider_info2.slider_min_value)
                    {
                        third_ladder_check = false;
                    }
				}
                third_ladder_axis[index] = third_ladder;
                thirdLadder.localPosition = new Vector3(third_ladder_axis[0], third_ladder_axis[1], third_ladder_axis[2]);


            }

		}

	}

	public void SliderDrag(bool value)
	{

		// Releasing stops all motion and zeroes the first slider, so neither direction branch
		// fires until the slider is moved again.
		drag_begin = value;
		if (!value) 
		{
			slider_info.slider.value=0f;
		}

	}

	/// <summary>
	/// Puts both sections back at their Start positions, zeroes the first slider and hands input
	/// back to the second section.
	/// </summary>
	public void ResetValues()
	{
		slider_info.slider.value = 0f;
		third_ladder_check = false;
       
        second_ladder_axis[index]=second_ladder=second_reset_values;
        third_ladder_axis[index] = third_ladder = third_reset_values;
        transform.localPosition = new Vector3(second_ladder_axis[0], second_ladder_axis[1], second_ladder_axis[2]);
        thirdLadder.localPosition = new Vector3(third_ladder_axis[0],third_ladder_axis[1],third_ladder_axis[2]);
	}
}
