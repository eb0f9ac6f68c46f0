/*
 * Runs the real game in xUnit tests: TestGame, a subclass, fakes keys and game time, and the tests
 * read or set its private fields by reflection to check the store, purchases, pricing, sales,
 * takedowns, fines and game over. Step writes keys into MonoGame's static key list, adds to a
 * running total time and calls Update once. Press turns each key into a held frame and a released
 * frame, which the game needs to see a new press. Each test gets a new game from the field
 * initializer and disposes it, putting back the culture, afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

// The game and MonoGame's keyboard state are one per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Asset_Flip_Simulator {
    /// <summary>
    /// The real game, started with one frame of its own, then stepped with made-up times while
    /// keys are held through MonoGame's keyboard state.
    /// </summary>
    class TestGame : AssetFlip {
        /// <summary>
        /// Private instance fields; used by both Get and Set.
        /// </summary>
        const BindingFlags Fields = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Running game time; each Step adds its length here, so the total passed to GameTime is
        /// the sum of all steps so far.
        /// </summary>
        TimeSpan total;

        public TestGame() {
            // Lets the game set itself up and run one frame before any test reads its fields, such
            // as the font checked in the first test.
            RunOneFrame();
        }

        /// <summary>
        /// The keys that Keyboard.GetState reports; the running game puts its own list there.
        /// </summary>
        static List<Keys> HeldKeys {
            // The field is static, hence GetValue(null); the list returned is the one the game
            // reads, so changes to it act as key presses.
            get { return (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }

        /// <summary>
        /// Runs one update that lasts the given time, with these keys held down.
        /// </summary>
        public void Step(double milliseconds, params Keys[] keys) {
            // Cleared first so keys from the constructor's frame or an earlier step don't stay
            // down.
            HeldKeys.Clear();
            HeldKeys.AddRange(keys);
            TimeSpan elapsed = TimeSpan.FromMilliseconds(milliseconds);
            total += elapsed;
            // Update is called directly, so exactly the given time passes, with no wait for real
            // time.
            Update(new GameTime(total, elapsed));
            // Cleared after, so no key stays held between steps.
            HeldKeys.Clear();
        }

        /// <summary>
        /// Presses and releases each key in turn, a 16 ms frame each way.
        /// </summary>
        public void Press(params Keys[] keys) {
            foreach (Keys key in keys) {
                // Each key costs 32 ms of game time, which counts toward the game's timers; the
                // timing tests choose their steps to leave room for it.
                Step(16, key);
                Step(16);
            }
        }

        /// <summary>
        /// Reads a private field of the game, or of the framework's Game under it.
        /// </summary>
        public T Get<T>(string name) {
            // Falls back to the framework's Game class, which is how the exit test reads
            // _shouldExit; a name found in neither throws, and T must match the field's type.
            return (T)(typeof(AssetFlip).GetField(name, Fields) ?? typeof(Game).GetField(name, Fields)).GetValue(this);
        }

        public void Set(string name, object value) {
            // Only looks in AssetFlip.
            typeof(AssetFlip).GetField(name, Fields).SetValue(this, value);
        }
    }

    /// <summary>
    /// xUnit builds a new instance for each test, so every test has its own game.
    /// </summary>
    public class AssetFlipTests : IDisposable {
        readonly TestGame game = new TestGame();
        /// <summary>
        /// Kept so Dispose can undo the tests that switch to de-DE.
        /// </summary>
        readonly CultureInfo culture = CultureInfo.CurrentCulture;

        public void Dispose() {
            game.Dispose();
            CultureInfo.CurrentCulture = culture;
        }

        string State { get { return game.Get<object>("currentState").ToString(); } }
        double Money { get { return game.Get<double>("money"); } }
        /// <summary>
        /// Pack names in sorted order mapped to prices written as text; Store and the tests use
        /// positions in this list.
        /// </summary>
        SortedList<string, string> Packs { get { return game.Get<SortedList<string, string>>("packs"); } }
        List<int> Store { get { return game.Get<List<int>>("availablePacks"); } }
        List<Seller> Purchases { get { return game.Get<List<Seller>>("purchases"); } }
        List<Seller> Sellers { get { return game.Get<List<Seller>>("sellers"); } }
        List<Takedown> Takedowns { get { return game.Get<List<Takedown>>("takedowns"); } }

        /// <summary>
        /// Buys the selected pack, prices it with these digits and goes back to the store.
        /// </summary>
        void PutOnSale(params Keys[] digits) {
            // Enter buys the pack at the cursor, Right goes to the purchases and Enter starts
            // pricing the first one.
            game.Press(Keys.Enter, Keys.Right, Keys.Enter);
            game.Press(digits);
            // Enter ends pricing, which puts the game on sale and returns to PURCHASES; Left goes
            // back to the store.
            game.Press(Keys.Enter, Keys.Left);
        }

        /// <summary>
        /// A game dearer than $500 is taken down at its first sale, 299.7 s after it goes on sale,
        /// with a fine of 100 + 999. Returns the game's title.
        /// </summary>
        string TakeDownADearGame() {
            // A $999 price gives 999 × 0.3 s = 299.7 s until the first sale.
            PutOnSale(Keys.D9, Keys.D9, Keys.D9);
            string title = Sellers[0].GameName;
            game.Step(299600);
            Assert.Single(Sellers);
            // Crosses the 299.7 s mark counted from when the price was entered.
            game.Step(100);
            Assert.Empty(Sellers);
            return title;
        }

        [Fact]
        public void StartsOnTheStoreWithFourDistinctPacksAndTwoHundredDollars() {
            Assert.Equal("STORE", State);
            // Four distinct values mean no pack shows twice.
            Assert.Equal(4, Store.Distinct().Count());
            Assert.All(Store, pack => Assert.InRange(pack, 0, Packs.Count - 1));
            Assert.Equal(10, Packs.Count);
            Assert.Equal(200, Money);
            Assert.NotNull(game.Get<SpriteFont>("font"));
        }

        [Fact]
        public void ArrowsMoveThroughTheTabsInOrderAndTheCursorStaysInTheList() {
            // Right on the last tab stays on SELLERS, hence the repeat; Left on the first stays on
            // STORE.
            foreach (string tab in new[] { "STORE", "PURCHASES", "TAKEDOWNS", "SELLERS", "SELLERS" }) {
                Assert.Equal(tab, State);
                game.Press(Keys.Right);
            }
            foreach (string tab in new[] { "TAKEDOWNS", "PURCHASES", "STORE", "STORE" }) {
                game.Press(Keys.Left);
                Assert.Equal(tab, State);
            }

            // A held key moves the cursor once.
            game.Step(16, Keys.Down);
            // Still holding Down, so this frame does not move the cursor again.
            game.Step(16, Keys.Down);
            Assert.Equal(1, game.Get<int>("menuPos"));
            // Three more presses stop at 3, the last of the four store entries.
            game.Press(Keys.Down, Keys.Down, Keys.Down);
            Assert.Equal(3, game.Get<int>("menuPos"));
            game.Press(Keys.Up, Keys.Up, Keys.Up, Keys.Up);
            Assert.Equal(0, game.Get<int>("menuPos"));
        }

        [Fact]
        public void BuyingMovesTheSelectedPackToThePurchasesOnlyWhenItIsAffordable() {
            // Every pack costs at least $5.
            game.Set("money", 4.0);
            // With $4 the Enter press changes nothing.
            game.Press(Keys.Enter);
            Assert.Equal(4, Store.Count);
            Assert.Empty(Purchases);
            Assert.Equal(4, Money);

            // A culture that writes decimals with a comma reads the prices the same way.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            game.Set("money", 200.0);
            game.Press(Keys.Down);
            int pack = Store[1];
            // Space buys the same way Enter does.
            game.Press(Keys.Space);
            Assert.Equal(3, Store.Count);
            Assert.DoesNotContain(pack, Store);
            Assert.Equal(Packs.Keys[pack], Assert.Single(Purchases).Name);
            // Prices are read with invariant culture here, so this passes under de-DE only if the
            // game parses them the same way.
            Assert.Equal(200 - double.Parse(Packs.Values[pack], CultureInfo.InvariantCulture), Money);
        }

        [Fact]
        public void PricingTakesUpToThreeDigitsAndAnEmptyEntryIsFree() {
            // Buying twice at cursor 0 takes two different packs, since the first leaves the
            // store; then pricing opens on the first purchase.
            game.Press(Keys.Enter, Keys.Enter, Keys.Right, Keys.Enter);
            Assert.Equal("PRICING", State);
            // NumPad2 counts as 2, and the fourth digit is ignored once three are entered.
            game.Press(Keys.D1, Keys.NumPad2, Keys.D3, Keys.D4);
            Assert.Equal("123", game.Get<string>("entry"));
            // Back removes the 3 from "123", then 5 makes "125".
            game.Press(Keys.Back, Keys.D5, Keys.Enter);

            Assert.Equal("PURCHASES", State);
            Seller priced = Assert.Single(Sellers);
            Assert.Equal(125, priced.Price);
            Assert.NotNull(priced.GameName);
            Assert.Single(Purchases);

            // Prices the second purchase with nothing entered, which gives a price of 0.
            game.Press(Keys.Enter, Keys.Enter);
            Assert.Empty(Purchases);
            Assert.Equal(0, Sellers[1].Price);
            Assert.Equal(TimeSpan.FromMilliseconds(50), Sellers[1].TimeToSell);
        }

        [Fact]
        public void AGameSellsOneCopyEveryThreeTenthsOfASecondPerDollar() {
            PutOnSale(Keys.D2, Keys.D5, Keys.D0);
            double money = Money;
            // 250 × 0.3 s = 75 s.
            Assert.Equal(TimeSpan.FromSeconds(75), Sellers[0].TimeToSell);

            // Counting the presses after pricing, this still falls just short of 75 s; the next
            // 100 ms crosses it.
            game.Step(74900);
            Assert.Equal(0, Sellers[0].Sales);
            game.Step(100);
            Assert.Equal(1, Sellers[0].Sales);
            Assert.Equal(money + 250, Money);
            Assert.Equal(Money, game.Get<double>("highestMoney"));
        }

        [Fact]
        public void ATakedownReplacesTheGameWithAFineThatGrowsEveryTenSeconds() {
            string title = TakeDownADearGame();

            Takedown fine = Assert.Single(Takedowns);
            Assert.Equal("DMCA for " + title, fine.Name);
            // The fine is 100 plus the game's price of 999.
            Assert.Equal(100 + 999, fine.Price);
            Assert.Equal(fine.Price, game.Get<double>("lowestFine"));

            // Not yet ten seconds since the takedown; the next 100 ms reaches it and adds 50.
            game.Step(9800);
            Assert.Equal(1099, fine.Price);
            game.Step(100);
            Assert.Equal(1149, fine.Price);
        }

        [Fact]
        public void PayingAFineRemovesItOrPaysItDownWithAllTheMoney() {
            TakeDownADearGame();
            // A pack waiting to be priced keeps the game from ending when the money runs out.
            game.Press(Keys.Enter, Keys.Right, Keys.Right);

            game.Set("money", 100.0);
            // $100 against $1099 leaves 999 owed and no money.
            game.Press(Keys.Enter);
            Assert.Equal(999, Assert.Single(Takedowns).Price);
            Assert.Equal(0, Money);

            game.Set("money", 1000.0);
            // $1000 pays the $999 left, leaving $1.
            game.Press(Keys.Enter);
            Assert.Empty(Takedowns);
            Assert.Equal(1, Money);
        }

        [Fact]
        public void AnUnusedPackReturnsToTheStoreAtTheTenSecondMark() {
            game.Press(Keys.Enter);
            // 32 ms of presses plus these steps reach 9932 ms, still short of ten seconds.
            game.Step(1000);
            game.Step(8900);
            Assert.Equal(3, Store.Count);
            // Reaches 10032 ms, and the pack is back in the store.
            game.Step(100);
            Assert.Equal(4, Store.Distinct().Count());
        }

        [Fact]
        public void TheGameIsOverWhenNothingCanBeSoldBoughtOrPaidAndEnterRestartsIt() {
            TakeDownADearGame();
            // The takedown emptied the sellers and $4 buys no pack, so the next update shows
            // FAILURE.
            game.Set("money", 4.0);
            game.Step(16);
            Assert.Equal("FAILURE", State);

            // Enter resets the money, the best total, the store and the fines.
            game.Press(Keys.Enter);
            Assert.Equal("STORE", State);
            Assert.Equal(200, Money);
            Assert.Equal(200, game.Get<double>("highestMoney"));
            Assert.Equal(4, Store.Distinct().Count());
            Assert.Empty(Takedowns);
        }

        [Fact]
        public void APackThatCostsAllTheMoneyKeepsTheGameGoing() {
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            TakeDownADearGame();
            Store.Clear();
            // Leaves one pack in the store; with $5 it must cost $5 exactly, as buying it leaves
            // $0.
            Store.Add(Packs.IndexOfKey("Maze game example"));
            game.Set("money", 5.0);
            game.Step(16);
            Assert.Equal("STORE", State);

            game.Press(Keys.Enter);
            Assert.Equal(0, Money);
            Assert.Single(Purchases);
        }

        [Fact]
        public void UpWhilePricingLeavesTheChosenPurchase() {
            // Buys two packs, moves to the purchases and selects the second.
            game.Press(Keys.Enter, Keys.Enter, Keys.Right, Keys.Down);
            Seller second = Purchases[1];
            // Up while pricing must not change which purchase gets the price.
            game.Press(Keys.Enter, Keys.D1, Keys.D2, Keys.Up, Keys.Enter);

            Assert.Same(second, Assert.Single(Sellers));
            Assert.Equal(12, second.Price);
            Assert.DoesNotContain(second, Purchases);
        }

        [Fact]
        public void EscapeExitsTheGame() {
            game.Press(Keys.Escape);
            // _shouldExit belongs to Game, reached through Get's fallback.
            Assert.True(game.Get<bool>("_shouldExit"));
        }
    }
}
