-- The database of the site: one table an entity, names in lower case (see EDMS.ssdl).
create table project (
  id serial primary key,
  name text
);
create table uvw (
  id serial primary key,
  unm text,
  ptf text,
  nm text,
  lnm text,
  psw text,
  role text,
  ispinv boolean not null,
  ischledger boolean not null,
  isledger boolean not null,
  isundecorprint boolean not null,
  projectid integer not null,
  lastactive timestamp not null,
  date timestamp not null,
  status text,
  usertype text
);
create table account (
  id serial primary key,
  uvwid integer not null,
  date timestamp not null,
  name text,
  ctcno text,
  address text,
  "desc" text,
  type text,
  "limit" integer,
  accname text,
  note text,
  openingbalance numeric not null,
  status text,
  currency text,
  pcurrency text
);
create table stock (
  id serial primary key,
  uvwid integer not null,
  date timestamp not null,
  customerid integer not null,
  itemid integer not null,
  invref text,
  invno text,
  purchase numeric not null,
  return numeric not null,
  sale numeric not null,
  damage numeric not null,
  transfer numeric not null,
  openingqty numeric not null,
  purref text,
  ihref text,
  imgurl text,
  imgurl1 text,
  note text,
  productid integer not null,
  purchaseprice numeric not null,
  saleprice numeric not null,
  quantitypurchase integer not null,
  quantitysale integer not null,
  finalquantity integer not null,
  unit text,
  expanse numeric not null,
  sell2 numeric not null,
  prvpur numeric not null,
  prvsale numeric not null,
  projectid integer not null,
  accountid integer not null
);
create table product (
  id serial primary key,
  uvwid integer not null,
  productnameur text,
  desc1 text,
  desc2 text,
  company text,
  productnameeng text
);
create table productdetail (
  id serial primary key,
  uvwid integer not null,
  productid integer not null,
  purchaseprice numeric not null,
  sellprice numeric not null,
  quantity integer not null,
  purchaseinvid integer not null,
  sell2 numeric not null,
  buydetail text,
  total numeric generated always as (quantity * purchaseprice) stored,
  transfid integer
);
create table purchaseinv (
  id serial primary key,
  uvwid integer not null,
  date timestamp not null,
  invno text,
  acaid integer not null,
  total numeric not null,
  tranid integer not null,
  statusid integer not null,
  invref text,
  "desc" text,
  acbid integer,
  imgurl text,
  imgurl1 text,
  accountid integer not null,
  currency text,
  rate smallint not null,
  accountid1 integer not null
);
create table saleinv (
  id serial primary key,
  uvwid integer not null,
  date timestamp not null,
  invno text,
  acaid integer not null,
  status integer not null,
  total numeric,
  tranid integer not null,
  ref text,
  "desc" text,
  acbid integer,
  custname text,
  note text,
  otherexpanse text,
  accountid integer not null,
  accountid1 integer not null,
  prvdues numeric
);
create table saledetail (
  id serial primary key,
  saleinvid integer not null,
  uvwid integer not null,
  quantity integer not null,
  purprice numeric not null,
  saleprice numeric not null,
  discount numeric not null,
  description text,
  stockid integer not null,
  total numeric generated always as (quantity * saleprice - discount) stored,
  addexpense numeric
);
create table debitcredit (
  id serial primary key,
  uvwid integer not null,
  status text,
  date timestamp not null,
  ref text,
  photo bytea,
  "desc" text,
  acaid integer not null,
  credit numeric not null,
  debit numeric not null,
  type text,
  description text,
  planno text,
  entrytype text,
  editby text,
  closed text,
  accountid integer not null,
  currency text,
  expid integer,
  transferid integer,
  purid integer not null,
  voucherno integer not null,
  rate numeric not null,
  saleinvid integer not null,
  stockid integer not null
);
create table transfor (
  id serial primary key,
  productid integer not null,
  uvwid integer not null,
  unit text,
  qty numeric not null,
  expanse numeric not null,
  rate numeric not null,
  traqty integer not null,
  price numeric not null,
  date timestamp not null,
  buydetail text,
  status text,
  expdetail text,
  projectid integer not null,
  transferbillid integer not null,
  transforid integer,
  accountid integer not null,
  accountid1 integer not null
);
create table transferbill (
  id serial primary key,
  billno integer not null,
  date timestamp not null,
  descrip text
);
create table expansedetail (
  id serial primary key,
  transforid integer not null,
  accountid integer not null,
  uvwid integer not null,
  detail text,
  expanse integer not null,
  currency text,
  date timestamp not null,
  rate numeric not null,
  total numeric generated always as (expanse * rate) stored
);
create table orderlist (
  id serial primary key,
  contractor text,
  qty integer not null,
  date timestamp not null,
  dateended timestamp not null,
  status text,
  location text,
  productid integer not null,
  datereturn timestamp not null,
  type integer not null,
  descrip text,
  priceest integer not null,
  ordernoid integer not null
);
create table orderno (
  id serial primary key,
  date timestamp not null,
  accountid integer not null,
  "order" integer not null
);
create table saleinvecharges (
  id serial primary key,
  accountid integer not null,
  expanse integer not null,
  rate numeric not null,
  currency text,
  saleinvid integer not null,
  detail text,
  title text,
  amount numeric not null
);
create table stocktransferhist (
  id serial primary key,
  qty integer not null,
  date timestamp not null,
  fromaccid integer not null,
  toaccid integer not null,
  status text,
  stockid integer not null,
  userid integer not null,
  sentqty integer not null,
  tostock text
);
create table ui_setting (
  id serial primary key,
  formname text,
  controlid text,
  propertyname text,
  propertyvalue text
);
create table quotation (
  id serial primary key,
  date timestamp not null,
  name text,
  quotationno integer not null,
  sn integer not null,
  itemdescrip text,
  qty integer not null,
  price integer not null
);
create table accounttype (
  id serial primary key,
  accounts text
);
create table expanse (
  id serial primary key,
  purchaseinvid integer not null,
  date text,
  type text,
  amount numeric not null,
  detail text,
  rate numeric not null,
  expanse1 integer not null,
  accountid integer not null,
  buydetail text,
  currency text
);
create table transferdetail (
  id serial primary key,
  date timestamp not null,
  traqty numeric not null,
  transforid integer not null,
  accountid integer not null,
  uvwid integer not null
);
