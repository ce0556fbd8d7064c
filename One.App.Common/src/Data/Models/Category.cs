/*
 * Holds a category row whose colour is kept in two forms: three byte properties that are stored,
 * and a Color value marked Ignore, which the store skips. Setting Color copies its channels into
 * the bytes. Setting any byte writes that channel back into the colour, so loading the bytes
 * rebuilds it. IsUserCategory and UserOrder raise PropertyChanged, and only when their value
 * changes.
 */
using One.Cms.Api.Models;
using SQLite.Net.Attributes;
using Style = One.App.Common.Style;

namespace One.App.Common.Data.Models
{
    public class Category : ModelChangeNotifier
    {
        private byte blueColor;
        private Style.Color color;
        private byte greenColor;
        private bool isUserCategory;
        private byte redColor;
        private int userOrder;

        public byte BlueColor
        {
            get
            {
                return blueColor;
            }
            set
            {
                blueColor = value;
                // Keeps the in-memory colour in step with the stored channel; the Red and Green
                // setters do the same for their channels.
                color.Blue = blueColor;
            }
        }

        [PrimaryKey]
        public int CategoryId { get; set; }

        [Ignore]
        public Style.Color Color
        {
            get
            {
                return color;
            }
            set
            {
                // Assigns the fields directly rather than through the byte setters, so the
                // channels are not written back into the colour they came from.
                color = value;
                redColor = color.Red;
                greenColor = color.Green;
                blueColor = color.Blue;
            }
        }

        public string Description { get; set; }

        public byte GreenColor
        {
            get
            {
                return greenColor;
            }
            set
            {
                greenColor = value;
                color.Green = greenColor;
            }
        }

        public bool IsUserCategory
        {
            get
            {
                return isUserCategory;
            }
            set
            {
                // An equal value returns early, so assigning the same value again raises no event.
                if (value == isUserCategory)
                    return;
                isUserCategory = value;
                NotifyPropertyChanged(nameof(IsUserCategory), isUserCategory);
            }
        }

        public string Name { get; set; }

        public byte RedColor
        {
            get
            {
                return redColor;
            }
            set
            {
                redColor = value;
                color.Red = redColor;
            }
        }

        public int UserOrder
        {
            get
            {
                return userOrder;
            }
            set
            {
                if (value == userOrder)
                    return;
                userOrder = value;
                NotifyPropertyChanged(nameof(UserOrder), userOrder);
            }
        }
    }
}
