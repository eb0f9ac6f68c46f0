/*
 * Holds the data for a selling simulation. Seller ties a pack name to a fixed game title and keeps
 * a price, a sales count and two timers. Takedown keeps a price, a label built from a game name,
 * an elapsed time and a flag. Nothing in this file links the two types; all values past
 * construction are set through the public properties.
 */
using System;

namespace Asset_Flip_Simulator
{
    class Seller
    {
        string name;
        string game;
        double price;
        int sales;

        /// <summary>
        /// No constructor sets this, so it stays 0 until assigned through SalesToTakedown; likewise
        /// price and timeToSell start at their defaults.
        /// </summary>
        int salesToTakedown;

        TimeSpan sellingTime;
        TimeSpan timeToSell;

        public Seller(string packName)

        {
            this.name = packName;

            // Matching is exact and case-sensitive, so "RPG assets" gives "'Level up and up and
            // up'" but "rpg assets" matches no case. Any unlisted name, null included, leaves game
            // null, and GameName then returns null.
            switch(packName)
            {
                case "Generic crafting game": this.game = "'Craft-em-up'";
                    break;
                case "Maze game example": this.game = "'Time to do some taxes'";
                    break;
                case "Zombie shooter template": this.game = "'Something something Z'";
                    break;
                case "2D platformer pack": this.game = "'Frank is da best'";
                    break;
                case "Top-down racer example": this.game = "'Sweet acceleration'";
                    break;
                case "RPG assets": this.game = "'Level up and up and up'";
                    break;
                case "First person jumpscare pack": this.game = "'Laxative simulator 2015'";
                    break;
                case "Bootleg 'Charlie The Chocoholic' set": this.game = "'Bendy's baby'";
                    break;
                case "YouTube fodder bundle": this.game = "'Lots of lols'";
                    break;
                case "Reviewer bait starter kit": this.game = "'Imminent danger'";
                    break;
            }

            // The selling clock starts at zero, and the sales count starts at zero.
            this.sellingTime = new TimeSpan(0, 0, 0, 0);
            this.sales = 0;
        }

        #region
        public string Name
        {
            get { return this.name; }
        }

        public double Price { get { return this.price; } set { this.price = value; } }

        public int Sales { get { return this.sales; } set { this.sales = value; } }

        public int SalesToTakedown { get { return this.salesToTakedown; } set { this.salesToTakedown = value; } }

        public TimeSpan SellingTime { get { return this.sellingTime; } set { this.sellingTime = value; } }

        public TimeSpan TimeToSell { get { return this.timeToSell; } set { this.timeToSell = value; } }

        public string GameName
        {
            get { return this.game; }
        }

        #endregion
    }

    class Takedown
    {
        TimeSpan time;
        double price;
        string name;
        bool triggered;

        /// <summary>
        /// The label is the prefix joined to gameName. For example, "'Lots of lols'" gives "DMCA
        /// for 'Lots of lols'". A null gameName yields just "DMCA for ", since string concatenation
        /// treats null as empty.
        /// </summary>
        public Takedown(double takedownPrice, string gameName)
        {
            this.price = takedownPrice;
            this.name = "DMCA for " + gameName;

            // The time starts at zero, and the flag starts set.
            this.time = new TimeSpan(0, 0, 0, 0);

            this.triggered = true;
        }

        public string Name
        { get { return this.name; } }

        public double Price { get { return this.price; } set { this.price = value; } }

        public TimeSpan Time { get { return this.time; } set { this.time = value; } }

        public bool Triggered { get { return this.triggered; } set { triggered = value; } }
    }
}
