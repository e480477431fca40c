using UnityEngine;


[System.Serializable]
public class CarMain : MonoBehaviour
{
	private CarControl Car; // reference to the CarControl for the car
	private CarControl m_Car;
	private float GEARSPEEDMIN = 0.2f;

    public virtual CarControl getSelectedCar()
    {
		return Car;
    }

    // Find all the required components at the start
    public virtual void Start()
    {
		// With no object tagged Player, FindGameObjectWithTag returns null and this line throws.
		Car = GameObject.FindGameObjectWithTag("Player").GetComponent<CarControl>();
		SelectCar(Car);
	}

	// Send the correct input from the InputControls script
	public virtual void Update()
    {
		// m_Car is only set in Start, which Unity runs before the first Update.
		SendInput(m_Car);
	}

    public virtual void SelectCar(CarControl Car)
    {
        m_Car = Car;
    }

    // Send the input to the correct Car
    public virtual void SendInput(CarControl Car)
    {
			Car.steerInput = Constants.steeringInput;
			Car.motorInput = InputControls.accelInput + InputControls.reverseInput;
			// Rewritten every frame, so gear changes made elsewhere do not persist.
			Car.gearInput = 1;
			Car.handbrakeInput = InputControls.brakeInput;
	}

	public virtual void Main()
	{
	}
}
