/*
 * Shows the selected car's details in labels, sliders and a sprite, and forwards the next,
 * previous and select button events to CarSelectionControl. Each physics step compares the model
 * name with the title label and refreshes every widget only when the two differ.
 */
using UnityEngine;

public class CarInfo : MonoBehaviour
{
    public UILabel titleLabel;
    public UILabel descriptionLabel;
    public UISlider speedSlider;
    public UISlider accelSlider;
    public UISlider steerSlider;
    public UISprite logoSprite;
    public CarSelectionControl controller;

	void FixedUpdate () 
    {
        CarDetails carDetails = controller.vehicleModel.GetComponent<CarDetails>();
	    if (carDetails.modelName != titleLabel.text)
	    {
	        titleLabel.text = carDetails.modelName;
	        descriptionLabel.text = carDetails.description;
	        speedSlider.value = carDetails.speed;
	        accelSlider.value = carDetails.accel;
	        steerSlider.value = carDetails.steer;
	        logoSprite.spriteName = carDetails.brand;
	    }
	}

    public void OnNext()
    {
        // Wrapping the index past either end of the list is handled by setModel.
        controller.setModel(controller.getModel() + 1);
    }

    public void OnPrevious()
    {
        controller.setModel(controller.getModel() - 1);
    }
    
    public void OnSelect()
    {
        controller.startTrack();
    }
}
