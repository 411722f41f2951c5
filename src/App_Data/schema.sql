-- The tables of Database1Entities3 (src/Models/Model1.ssdl); run.sh loads this file.
CREATE TABLE IF NOT EXISTS "cart" ("Id" serial PRIMARY KEY, "user" text, "productNmae" text, "productType" text, "price" integer, "productId" integer, "itemNum" integer, "image" text, "desc" text, "userName" text);
CREATE TABLE IF NOT EXISTS "clothing" ("Id" serial PRIMARY KEY, "itemNum" integer, "image" text, "desc" text, "price" integer);
CREATE TABLE IF NOT EXISTS "desktop" ("Id" serial PRIMARY KEY, "itemNum" integer, "image" text, "desc" text, "price" integer);
CREATE TABLE IF NOT EXISTS "footWear" ("Id" serial PRIMARY KEY, "itemNum" integer, "desc" text, "price" integer, "image" text);
CREATE TABLE IF NOT EXISTS "laptop" ("Id" serial PRIMARY KEY, "itemNum" integer, "desc" text, "price_" integer, "image" text);
CREATE TABLE IF NOT EXISTS "login" ("Id" serial PRIMARY KEY, "user" text, "password" text);
CREATE TABLE IF NOT EXISTS "mobile" ("Id" serial PRIMARY KEY, "itemNum" integer, "desc" text, "price" integer, "image" text);
CREATE TABLE IF NOT EXISTS "report" ("Id" serial PRIMARY KEY, "userName" text, "bill" integer, "date" text);
