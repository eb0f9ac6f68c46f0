/*
 * A small trading game: the player buys asset packs with money, sets a price for each one, and it
 * then earns that price on a timer until it is taken down and turns into a fine. Update handles
 * input first and then runs the simulation, unless the game is over. The input part reads presses
 * that fire once per press, moves between screens, and carries out the continue action of the
 * current screen. The simulation part collects sales, grows fines, restocks the store and checks
 * for the losing condition. Draw shows the screen for the current state, and menuPos is shared as
 * the cursor into that screen's list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Asset_Flip_Simulator {
    public class AssetFlip : Microsoft.Xna.Framework.Game {
        /// <summary>
        /// Left and right step through STORE, PURCHASES, TAKEDOWNS and SELLERS in that order, with
        /// no wrap at either end. PRICING is entered only by pressing continue on PURCHASES, and
        /// FAILURE only by the losing check. STORE is the first member, so it is the default
        /// starting state.
        /// </summary>
        enum State {
            STORE, PURCHASES, PRICING, TAKEDOWNS, SELLERS, FAILURE
        };

        Microsoft.Xna.Framework.GraphicsDeviceManager graphics;
        Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch;
        SpriteFont font;

        /// <summary>
        /// Pack names mapped to prices. A SortedList keeps its keys in sorted order, so a position
        /// used with Keys and Values follows that order and not the order the packs are added in;
        /// Keys[i] and Values[i] always belong to the same pack.
        /// </summary>
        SortedList<string, string> packs;
        /// <summary>
        /// Positions into packs for the packs on offer, all different. A bought pack's position is
        /// removed here, so it can be drawn again later when the store restocks.
        /// </summary>
        List<int> availablePacks;
        /// <summary>
        /// Packs that have been bought but not yet priced. Continue on a row moves it through
        /// PRICING into sellers.
        /// </summary>
        List<Seller> purchases;
        /// <summary>
        /// Priced packs that are earning money; each one leaves this list once it becomes a
        /// takedown.
        /// </summary>
        List<Seller> sellers;
        /// <summary>
        /// Outstanding fines, which can be paid in full or in part from the TAKEDOWNS screen.
        /// </summary>
        List<Takedown> takedowns;

        State currentState;

        Random random;

        /// <summary>
        /// Latches that make a held key act only once: each is set when its action runs and cleared
        /// once the key is released. triggered is the latch for the ten-second restock instead.
        /// </summary>
        bool arrowPressed,
            continuePressed,
            numPressed,
            deletePressed,
            triggered;
        Controls controller;
        /// <summary>
        /// Cursor row on the current list. It is set to 0 whenever the screen changes, and it is
        /// pulled back after a row is removed so it stays on the list.
        /// </summary>
        int menuPos;

        /// <summary>
        /// highestMoney is the highest money ever reached, shown as the score. lowestFine is a fine
        /// amount used to decide when the game is lost.
        /// </summary>
        double money,
            lowestFine,
            highestMoney,
            price;
        /// <summary>
        /// Digits typed on the pricing screen, set to empty each time PRICING is entered.
        /// </summary>
        string entry;

        /// <summary>
        /// The game starts with 200 in money, which matches highestMoney and the value a restart
        /// puts back.
        /// </summary>
        public AssetFlip() {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            arrowPressed = false;
            continuePressed = false;
            deletePressed = false;
            numPressed = false;
            money = 200;
        }

        protected override void Initialize() {
            base.Initialize();
        }

        protected override void LoadContent() {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            font = Content.Load<SpriteFont>("GiantArial");

            // One Random serves the pack draws, the restocks and the takedown thresholds.
            random = new Random();

            packs = new SortedList<string, string>();
            packs.Add("Generic crafting game", "22.00");
            packs.Add("Maze game example", "5.00");
            packs.Add("Zombie shooter template", "16.00");
            packs.Add("2D platformer pack", "13.00");
            packs.Add("Top-down racer example", "8.00");
            packs.Add("RPG assets", "20.00");
            packs.Add("First person jumpscare pack", "12.00");
            packs.Add("Bootleg 'Charlie The Chocoholic' set", "10.00");
            packs.Add("YouTube fodder bundle", "28.00");
            packs.Add("Reviewer bait starter kit", "15.00");

            availablePacks = new List<int>();
            // Draws four different pack positions. The retry loop ends because packs holds ten
            // entries, more than the four needed.
            for (int i = 0; i < 4; i++) {
                int packNum = random.Next(0, packs.Count());
                while (availablePacks.Contains(packNum)) {
                    packNum = random.Next(0, packs.Count());
                }
                availablePacks.Add(packNum);
            }

            purchases = new List<Seller>();
            sellers = new List<Seller>();
            takedowns = new List<Takedown>();


            controller = new Controls();
            // Starting latched means a restock can only happen after the seconds counter has left
            // a multiple of ten at least once.
            triggered = true;
            lowestFine = 0;
            highestMoney = 200;
        }

        protected override void UnloadContent() {
            Content.Unload();
        }

        /// <summary>
        /// Input is handled before the simulation, so a purchase or payment made in a frame counts
        /// in that frame's losing check.
        /// </summary>
        protected override void Update(Microsoft.Xna.Framework.GameTime gameTime) {
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.Escape))
                Exit();

            base.Update(gameTime);

            // The direction properties are only read while ArrowButtonPressed is true, and
            // arrowPressed makes each press count once.
            if (controller.ArrowButtonPressed) {
                if (!arrowPressed) {

                    if (controller.LeftButton) {
                        if (currentState == State.PURCHASES) {
                            currentState = State.STORE;
                            menuPos = 0;
                        }
                        else if (currentState == State.TAKEDOWNS) {
                            currentState = State.PURCHASES;
                            menuPos = 0;
                        }
                        else if (currentState == State.SELLERS) {
                            currentState = State.TAKEDOWNS;
                            menuPos = 0;
                        }
                        arrowPressed = true;
                    }
                    else if (controller.RightButton) {
                        if (currentState == State.STORE) {
                            currentState = State.PURCHASES;
                            menuPos = 0;
                        }
                        else if (currentState == State.PURCHASES) {
                            currentState = State.TAKEDOWNS;
                            menuPos = 0;
                        }
                        else if (currentState == State.TAKEDOWNS) {
                            currentState = State.SELLERS;
                            menuPos = 0;
                        }
                        arrowPressed = true;
                    }
                    else if (controller.UpButton) {
                        // PRICING ignores up and down so the row being priced stays fixed.
                        if (currentState != State.PRICING && menuPos > 0) {
                            menuPos--;
                        }
                        arrowPressed = true;
                    }
                    else if (controller.DownButton) {
                        // Down stops at the last row of the store, purchases or takedowns list.
                        // SELLERS has no cursor, so down does nothing on that screen.
                        if ((currentState == State.STORE && menuPos < availablePacks.Count() - 1) ||
                            (currentState == State.PURCHASES && menuPos < purchases.Count() - 1) ||
                            (currentState == State.TAKEDOWNS && menuPos < takedowns.Count() - 1))
                            menuPos++;
                        arrowPressed = true;
                    }
                }
            }
            else {
                arrowPressed = false;
            }

            if (controller.ContinueButton) {
                if (!continuePressed) {
                    if (currentState == State.STORE) {
                        // An empty store does nothing here, so availablePacks[menuPos] is only
                        // read when a row exists.
                        if (availablePacks.Count() > 0) {
                            // Prices are stored as strings and parsed every time they are used.
                            // They are written with a dot, so they are parsed in the invariant
                            // culture whatever the player's culture is.
                            if (double.Parse(packs.Values[availablePacks[menuPos]], CultureInfo.InvariantCulture) <= money) {
                                money -= double.Parse(packs.Values[availablePacks[menuPos]], CultureInfo.InvariantCulture);
                                // The new Seller is built from the pack name only; its price and
                                // timings are set later, on the pricing screen.
                                purchases.Add(new Seller(packs.Keys[availablePacks[menuPos]]));
                                // Remove takes out the first equal value, and the positions are
                                // all different, so exactly the selected pack is removed.
                                availablePacks.Remove(availablePacks[menuPos]);
                                // Moves the cursor back when the last row was bought, for example
                                // from row 3 to row 2 once three packs remain.
                                if (menuPos > 0 && menuPos > availablePacks.Count() - 1)
                                    menuPos--;
                            }
                        }
                    }
                    else if (currentState == State.PURCHASES) {
                        if (purchases.Count() > 0) {
                            // The typed entry is cleared before the state changes, so the digit
                            // handling below never sees text left from an earlier price.
                            entry = "";
                            currentState = State.PRICING;

                        }
                    }
                    else if (currentState == State.PRICING) {
                        // Continue with nothing typed gives a price of 0. The entry holds at most
                        // three digits, so its value is already 0 to 999, and the other branches
                        // keep it in that range.
                        if (entry == "") {
                            price = 0;
                        }
                        else if (double.Parse(entry) > 999) {
                            price = 999;
                        }
                        else if (double.Parse(entry) < 0) {
                            price = 0;
                        }
                        else {
                            price = double.Parse(entry);
                        }

                        // menuPos still holds the PURCHASES row that was chosen when PRICING was
                        // entered, since up and down are blocked while pricing.
                        sellers.Add(purchases[menuPos]);
                        purchases.Remove(purchases[menuPos]);


                        sellers.Last().Price = price;
                        // A free game sells every 50 ms and earns nothing. Its fine is then just
                        // the base 100, whatever its sale count.
                        if (price == 0) {
                            sellers.Last().TimeToSell = new TimeSpan(0, 0, 0, 0, 50);
                            sellers.Last().SalesToTakedown = random.Next(50, 80);
                        }
                        else {
                            // The selling interval is 300 ms per unit of price. The loops split
                            // timeScale into whole seconds and minutes by counting steps, because
                            // the price is a whole number.
                            double timeScale = 300 * price, timeSeconds = 0, timeMinutes = 0;

                            for (int i = 1000; i < timeScale; i += 1000) {
                                timeSeconds++;
                            }
                            for (int i = 60; i < timeSeconds; i += 60) {
                                timeMinutes++;
                            }
                            // For example, a price of 10 gives timeScale 3000, timeSeconds 2 and a
                            // remainder of 1000 ms, which adds up to 3 s. A price of 999 gives
                            // 299700, then 299 s, 4 min, 59 s and 700 ms, which adds up to 299.7
                            // s.
                            sellers.Last().TimeToSell = new TimeSpan(0, 0, (int)timeMinutes, (int)timeSeconds - (60 * (int)timeMinutes), (int)timeScale - (1000 * (int)timeSeconds));

                            // Higher prices get fewer sales before the takedown. Random.Next
                            // leaves out its upper bound, so a price of 20 gets 30 to 49 sales,
                            // and anything above 500 is taken down after its first sale.
                            if (price <= 5)
                                sellers.Last().SalesToTakedown = random.Next(50, 81);
                            else if (price <= 20)
                                sellers.Last().SalesToTakedown = random.Next(30, 50);
                            else if (price <= 50)
                                sellers.Last().SalesToTakedown = random.Next(10, 20);
                            else if (price <= 100)
                                sellers.Last().SalesToTakedown = random.Next(4, 8);
                            else if (price <= 300)
                                sellers.Last().SalesToTakedown = random.Next(2, 5);
                            else if (price <= 500)
                                sellers.Last().SalesToTakedown = random.Next(1, 3);
                            else
                                sellers.Last().SalesToTakedown = 1;
                        }

                        // Pulls the cursor back when the priced row was the last one in purchases.
                        if (menuPos > purchases.Count() - 1)
                            menuPos--;

                        // Returns to the list the item came from; the sale loop starts on the next
                        // pass of the simulation, further down in Update.
                        currentState = State.PURCHASES;
                    }
                    else if (currentState == State.TAKEDOWNS) {
                        if (takedowns.Count() > 0) {
                            // Pays the fine in full when money covers it. Otherwise all the money
                            // goes toward it: for example, money 30 against a fine of 130 leaves
                            // the fine at 100 and money at 0.
                            if (money >= takedowns[menuPos].Price) {
                                money -= takedowns[menuPos].Price;
                                takedowns.Remove(takedowns[menuPos]);
                            }
                            else {
                                takedowns[menuPos].Price -= money;
                                money = 0;
                            }
                            // Only a full payment removes a row, so this only moves the cursor
                            // after the last takedown has been paid off.
                            if (menuPos > 0 && menuPos > takedowns.Count() - 1)
                                menuPos--;
                        }
                    }
                    else if (currentState == State.FAILURE) {
                        // A restart clears all four lists and draws a fresh store the same way
                        // LoadContent does. Money, score, lowestFine and the input latches go back
                        // to their starting values.
                        currentState = State.STORE;

                        sellers.Clear();
                        takedowns.Clear();
                        purchases.Clear();
                        availablePacks.Clear();

                        for (int i = 0; i < 4; i++) {
                            int packNum = random.Next(0, packs.Count());
                            while (availablePacks.Contains(packNum)) {
                                packNum = random.Next(0, packs.Count());
                            }
                            availablePacks.Add(packNum);
                        }

                        menuPos = 0;
                        money = 200;
                        highestMoney = 200;
                        lowestFine = 0;
                        triggered = true;
                        arrowPressed = false;
                        numPressed = false;
                        deletePressed = false;
                    }
                    // Latching the continue press also stops the press that restarted the game
                    // from buying the first pack in the same frame.
                    continuePressed = true;
                }
            }
            else {
                continuePressed = false;
            }


            // Digit entry runs after the continue handling, so a frame that enters PRICING already
            // finds entry set to empty here.
            if (currentState == State.PRICING) {
                // At three digits the number keys are ignored, but delete still works.
                if (entry.Length < 3) {
                    if (controller.NumPressed) {
                        if (!numPressed) {
                            // The keys are tested from 0 to 9, so when several digits are held
                            // only the lowest one is added. Top-row and keypad digits are treated
                            // the same.
                            if (Keyboard.GetState().IsKeyDown(Keys.NumPad0) || Keyboard.GetState().IsKeyDown(Keys.D0)) {
                                entry += "0";
                            }
                            else if (Keyboard.GetState().IsKeyDown(Keys.NumPad1) || Keyboard.GetState().IsKeyDown(Keys.D1)) {
                                entry += "1";
                            }
                            else if (Keyboard.GetState().IsKeyDown(Keys.NumPad2) || Keyboard.GetState().IsKeyDown(Keys.D2)) {
                                entry += "2";
                            }
                            else if (Keyboard.GetState().IsKeyDown(Keys.NumPad3) || Keyboard.GetState().IsKeyDown(Keys.D3)) {
                                entry += "3";
                            }
                            else if (Keyboard.GetState().IsKeyDown(Keys.NumPad4) || Keyboard.GetState().IsKeyDown(Keys.D4)) {
                                entry += "4";
                            }
                            else if (Keyboard.GetState().IsKeyDown(Keys.NumPad5) || Keyboard.GetState().IsKeyDown(Keys.D5)) {
                                entry += "5";
                            }
                            else if (Keyboard.GetState().IsKeyDown(Keys.NumPad6) || Keyboard.GetState().IsKeyDown(Keys.D6)) {
                                entry += "6";
                            }
                            else if (Keyboard.GetState().IsKeyDown(Keys.NumPad7) || Keyboard.GetState().IsKeyDown(Keys.D7)) {
                                entry += "7";
                            }
                            else if (Keyboard.GetState().IsKeyDown(Keys.NumPad8) || Keyboard.GetState().IsKeyDown(Keys.D8)) {
                                entry += "8";
                            }
                            else if (Keyboard.GetState().IsKeyDown(Keys.NumPad9) || Keyboard.GetState().IsKeyDown(Keys.D9)) {
                                entry += "9";
                            }
                            numPressed = true;
                        }
                    }
                    else {
                        numPressed = false;
                    }
                }
                // Delete and Backspace both remove the last digit, once per press.
                if (entry.Length > 0) {
                    if (Keyboard.GetState().IsKeyDown(Keys.Back) || Keyboard.GetState().IsKeyDown(Keys.Delete)) {
                        if (!deletePressed) {
                            entry = entry.Remove(entry.Length - 1);
                            deletePressed = true;
                        }
                    }
                    else {
                        deletePressed = false;
                    }
                }
            }

            // The simulation is frozen while the failure screen is up, so sellers and fines stop
            // changing.
            if (currentState != State.FAILURE) {
                if (sellers.Count() > 0) {
                    // The loop runs over a copy, because a seller can be removed from sellers
                    // inside it.
                    foreach (Seller s in sellers.ToList()) {
                        s.SellingTime += gameTime.ElapsedGameTime;
                        if (s.SellingTime >= s.TimeToSell) {
                            // A sale adds the seller's price and counts one sale. Resetting
                            // SellingTime to zero drops any time past TimeToSell, so a slow frame
                            // never gives two sales at once.
                            money += s.Price;
                            s.Sales++;
                            if (money > highestMoney) {
                                highestMoney = money;
                            }
                            s.SellingTime = new TimeSpan();
                        }

                        // A seller leaves once its sales reach SalesToTakedown. The fine is 100 plus
                        // all the revenue it made, for example 40 sales at 10 gives 500. lowestFine is
                        // set to the newest fine.
                        if (s.SalesToTakedown <= s.Sales) {
                            takedowns.Add(new Takedown(100 + s.Sales * s.Price, s.GameName));
                            sellers.Remove(s);
                            lowestFine = takedowns.Last().Price;
                        }
                    }
                }

                // Every fine grows by 50 each ten seconds of its own age, so a fine left unpaid
                // for 30 seconds has grown by 150.
                foreach (Takedown t in takedowns) {
                    t.Time += gameTime.ElapsedGameTime;
                    // TimeSpan.Seconds is the 0 to 59 seconds part, so this fires once each time
                    // it reaches a multiple of 10. Triggered stops it firing again on every frame
                    // inside that second. A new takedown starts triggered, so the first 50 comes
                    // at 10 seconds.
                    if (t.Time.Seconds % 10 == 0 && !t.Triggered) {
                        t.Price += 50;
                        t.Triggered = true;
                    }
                    else if (t.Time.Seconds % 10 != 0) {
                        t.Triggered = false;
                    }
                }

                // Restocking happens only while the store shows fewer than four packs and fewer
                // than four fines are open. Having four fines stops new stock until some are paid.
                if (availablePacks.Count() < 4 && takedowns.Count() < 4) {
                    // This uses the seconds part (0 to 59) of the total game time with the same
                    // latch pattern as the fines, so at most one pack is added at each multiple of
                    // ten seconds.
                    if (gameTime.TotalGameTime.Seconds % 10 == 0 && !triggered) {
                        // The retry loop ends because fewer than four of the ten positions are in
                        // use here.
                        int newPack = random.Next(0, packs.Count());
                        while (availablePacks.Contains(newPack)) {
                            newPack = random.Next(0, packs.Count());
                        }
                        availablePacks.Add(newPack);
                        triggered = true;
                    }
                    else if (gameTime.TotalGameTime.Seconds % 10 != 0) {
                        triggered = false;
                    }

                }

                if (takedowns.Count() > 0) {
                    // The scan stops one before the last takedown, which the sale loop already
                    // stored in lowestFine. lowestFine only moves down here, so after takedowns are paid
                    // it can stay above what is really owed.
                    for (int i = 0; i < takedowns.Count() - 1; i++) {
                        if (takedowns[i].Price < lowestFine) {
                            lowestFine = takedowns[i].Price;
                        }
                    }
                }

                // Failure happens only with nothing selling or waiting to be priced, money below
                // lowestFine, and either an empty store or money below every pack price. lowestFine
                // starts at 0, so this cannot fire before the first takedown.
                if (sellers.Count() == 0 && purchases.Count() == 0 && money < lowestFine) {
                    // An empty store leaves nothing to buy, so failure follows at once.
                    if (availablePacks.Count() == 0) {
                        currentState = State.FAILURE;
                    }
                    else {
                        // possible stays true only while every pack on offer costs more than the
                        // money left.
                        bool possible = true;
                        foreach (int i in availablePacks) {
                            if (money >= double.Parse(packs.Values[i], CultureInfo.InvariantCulture)) {
                                possible = false;
                                break;
                            }
                        }
                        if (possible)
                            currentState = State.FAILURE;
                    }
                }
            }
        }

        /// <summary>
        /// Draws only what the current state calls for. The four tab headers are repeated on each
        /// list screen, and the one for the current screen is green.
        /// </summary>
        protected override void Draw(Microsoft.Xna.Framework.GameTime gameTime) {
            GraphicsDevice.Clear(Microsoft.Xna.Framework.Color.White);

            spriteBatch.Begin();

            // Money is shown on every screen except the failure screen, including while pricing.
            if (currentState != State.FAILURE) {
                spriteBatch.DrawString(font, "Money: $" + money.ToString(), new Microsoft.Xna.Framework.Vector2(580, 400), Microsoft.Xna.Framework.Color.Green, 0, new Microsoft.Xna.Framework.Vector2(), 0.7f, SpriteEffects.None, 0);
            }


            if (currentState == State.STORE) {
                spriteBatch.DrawString(font, "ASSET STORE", new Microsoft.Xna.Framework.Vector2(20, 40), Microsoft.Xna.Framework.Color.Green, 0, new Microsoft.Xna.Framework.Vector2(), 0.65f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "PURCHASED ASSETS", new Microsoft.Xna.Framework.Vector2(215, 40), Microsoft.Xna.Framework.Color.Gray, 0, new Microsoft.Xna.Framework.Vector2(), 0.65f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "TAKEDOWNS", new Microsoft.Xna.Framework.Vector2(490, 40), Microsoft.Xna.Framework.Color.Gray, 0, new Microsoft.Xna.Framework.Vector2(), 0.65f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "'GAMES'", new Microsoft.Xna.Framework.Vector2(670, 40), Microsoft.Xna.Framework.Color.Gray, 0, new Microsoft.Xna.Framework.Vector2(), 0.65f, SpriteEffects.None, 0);

                // Each store row takes two text lines, name then price, so the rows are 95 pixels
                // apart. The row at menuPos is drawn in green.
                for (int i = 0; i < availablePacks.Count(); i++) {
                    if (menuPos == i) {
                        spriteBatch.DrawString(font, packs.Keys[availablePacks[i]], new Microsoft.Xna.Framework.Vector2(175, 100 + (95 * i)), Microsoft.Xna.Framework.Color.Green, 0, new Microsoft.Xna.Framework.Vector2(), 0.5f, SpriteEffects.None, 0);
                        spriteBatch.DrawString(font, "$" + packs.Values[availablePacks[i]], new Microsoft.Xna.Framework.Vector2(175, 130 + (95 * i)), Microsoft.Xna.Framework.Color.Green, 0, new Microsoft.Xna.Framework.Vector2(), 0.5f, SpriteEffects.None, 0);
                    }
                    else {
                        spriteBatch.DrawString(font, packs.Keys[availablePacks[i]], new Microsoft.Xna.Framework.Vector2(175, 100 + (95 * i)), Microsoft.Xna.Framework.Color.Black, 0, new Microsoft.Xna.Framework.Vector2(), 0.5f, SpriteEffects.None, 0);
                        spriteBatch.DrawString(font, "$" + packs.Values[availablePacks[i]], new Microsoft.Xna.Framework.Vector2(175, 130 + (95 * i)), Microsoft.Xna.Framework.Color.Black, 0, new Microsoft.Xna.Framework.Vector2(), 0.5f, SpriteEffects.None, 0);
                    }
                }
            }
            else if (currentState == State.PURCHASES) {
                spriteBatch.DrawString(font, "ASSET STORE", new Microsoft.Xna.Framework.Vector2(20, 40), Microsoft.Xna.Framework.Color.Gray, 0, new Microsoft.Xna.Framework.Vector2(), 0.65f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "PURCHASED ASSETS", new Microsoft.Xna.Framework.Vector2(215, 40), Microsoft.Xna.Framework.Color.Green, 0, new Microsoft.Xna.Framework.Vector2(), 0.65f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "TAKEDOWNS", new Microsoft.Xna.Framework.Vector2(490, 40), Microsoft.Xna.Framework.Color.Gray, 0, new Microsoft.Xna.Framework.Vector2(), 0.65f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "'GAMES'", new Microsoft.Xna.Framework.Vector2(670, 40), Microsoft.Xna.Framework.Color.Gray, 0, new Microsoft.Xna.Framework.Vector2(), 0.65f, SpriteEffects.None, 0);

                // Purchased packs show only their names, with 40 pixels between rows.
                for (int i = 0; i < purchases.Count(); i++) {
                    if (menuPos == i) {
                        spriteBatch.DrawString(font, purchases[i].Name, new Microsoft.Xna.Framework.Vector2(175, 100 + (40 * i)), Microsoft.Xna.Framework.Color.Green, 0, new Microsoft.Xna.Framework.Vector2(), 0.5f, SpriteEffects.None, 0);
                    }
                    else {
                        spriteBatch.DrawString(font, purchases[i].Name, new Microsoft.Xna.Framework.Vector2(175, 100 + (40 * i)), Microsoft.Xna.Framework.Color.Black, 0, new Microsoft.Xna.Framework.Vector2(), 0.5f, SpriteEffects.None, 0);
                    }
                }
            }
            else if (currentState == State.PRICING) {
                // The pricing screen draws at the default scale with no tabs, and shows the digits
                // typed so far after a dollar sign.
                spriteBatch.DrawString(font, "Enter the price of this game", new Microsoft.Xna.Framework.Vector2(100, 100), Microsoft.Xna.Framework.Color.Black);
                spriteBatch.DrawString(font, "$" + entry, new Microsoft.Xna.Framework.Vector2(100, 230), Microsoft.Xna.Framework.Color.Black);
            }
            else if (currentState == State.TAKEDOWNS) {
                spriteBatch.DrawString(font, "ASSET STORE", new Microsoft.Xna.Framework.Vector2(20, 40), Microsoft.Xna.Framework.Color.Gray, 0, new Microsoft.Xna.Framework.Vector2(), 0.65f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "PURCHASED ASSETS", new Microsoft.Xna.Framework.Vector2(215, 40), Microsoft.Xna.Framework.Color.Gray, 0, new Microsoft.Xna.Framework.Vector2(), 0.65f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "TAKEDOWNS", new Microsoft.Xna.Framework.Vector2(490, 40), Microsoft.Xna.Framework.Color.Green, 0, new Microsoft.Xna.Framework.Vector2(), 0.65f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "'GAMES'", new Microsoft.Xna.Framework.Vector2(670, 40), Microsoft.Xna.Framework.Color.Gray, 0, new Microsoft.Xna.Framework.Vector2(), 0.65f, SpriteEffects.None, 0);

                // Each fine shows its current amount, which goes up while it is on screen, with 30
                // pixels between rows.
                for (int i = 0; i < takedowns.Count(); i++) {
                    if (menuPos == i) {
                        spriteBatch.DrawString(font, takedowns[i].Name + " - $" + takedowns[i].Price, new Microsoft.Xna.Framework.Vector2(175, 100 + (30 * i)), Microsoft.Xna.Framework.Color.Green, 0, new Microsoft.Xna.Framework.Vector2(), 0.5f, SpriteEffects.None, 0);
                    }
                    else {
                        spriteBatch.DrawString(font, takedowns[i].Name + " - $" + takedowns[i].Price, new Microsoft.Xna.Framework.Vector2(175, 100 + (30 * i)), Microsoft.Xna.Framework.Color.Black, 0, new Microsoft.Xna.Framework.Vector2(), 0.5f, SpriteEffects.None, 0);
                    }
                }
            }
            else if (currentState == State.SELLERS) {
                spriteBatch.DrawString(font, "ASSET STORE", new Microsoft.Xna.Framework.Vector2(20, 40), Microsoft.Xna.Framework.Color.Gray, 0, new Microsoft.Xna.Framework.Vector2(), 0.65f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "PURCHASED ASSETS", new Microsoft.Xna.Framework.Vector2(215, 40), Microsoft.Xna.Framework.Color.Gray, 0, new Microsoft.Xna.Framework.Vector2(), 0.65f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "TAKEDOWNS", new Microsoft.Xna.Framework.Vector2(490, 40), Microsoft.Xna.Framework.Color.Gray, 0, new Microsoft.Xna.Framework.Vector2(), 0.65f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "'GAMES'", new Microsoft.Xna.Framework.Vector2(670, 40), Microsoft.Xna.Framework.Color.Green, 0, new Microsoft.Xna.Framework.Vector2(), 0.65f, SpriteEffects.None, 0);

                // Sellers are listed without a highlight, because no cursor is used on this
                // screen.
                for (int i = 0; i < sellers.Count(); i++) {
                    spriteBatch.DrawString(font, sellers[i].GameName + " - $" + sellers[i].Price + " - " + sellers[i].Sales + " copies sold", new Microsoft.Xna.Framework.Vector2(175, 100 + (30 * i)), Microsoft.Xna.Framework.Color.Black, 0, new Microsoft.Xna.Framework.Vector2(), 0.5f, SpriteEffects.None, 0);
                }
            }
            else if (currentState == State.FAILURE) {
                // The failure screen shows highestMoney as the score. Money may already be lower
                // by then, after fines were paid.
                spriteBatch.DrawString(font, "You've been sued into oblivion! You're out of assets", new Microsoft.Xna.Framework.Vector2(50, 50), Microsoft.Xna.Framework.Color.Black, 0, new Microsoft.Xna.Framework.Vector2(), 0.8f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "to sell and you don't have enough money to buy new", new Microsoft.Xna.Framework.Vector2(50, 100), Microsoft.Xna.Framework.Color.Black, 0, new Microsoft.Xna.Framework.Vector2(), 0.8f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "ones or pay your copyright fines. Online forums will", new Microsoft.Xna.Framework.Vector2(50, 150), Microsoft.Xna.Framework.Color.Black, 0, new Microsoft.Xna.Framework.Vector2(), 0.8f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "be making fun of you for generations to come.", new Microsoft.Xna.Framework.Vector2(50, 200), Microsoft.Xna.Framework.Color.Black, 0, new Microsoft.Xna.Framework.Vector2(), 0.8f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "Game over!", new Microsoft.Xna.Framework.Vector2(50, 300), Microsoft.Xna.Framework.Color.Black, 0, new Microsoft.Xna.Framework.Vector2(), 0.8f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "Highest profits: $" + highestMoney.ToString(), new Microsoft.Xna.Framework.Vector2(50, 350), Microsoft.Xna.Framework.Color.Black, 0, new Microsoft.Xna.Framework.Vector2(), 0.8f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "Thanks for playing - Created by QuillHeron17", new Microsoft.Xna.Framework.Vector2(50, 430), Microsoft.Xna.Framework.Color.Black, 0, new Microsoft.Xna.Framework.Vector2(), 0.8f, SpriteEffects.None, 0);
            }

            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
